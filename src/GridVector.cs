/// <summary>
/// Holds a pair of integer coordinates, x and y, which the constructor sets together.
/// </summary>
public struct GridVector
{
	public GridVector(int _x, int _y)
	{
		this.x = _x;
		this.y = _y;
	}

	public int x;

	public int y;
}
