/*
 * Shows an integer with one mesh per digit, left to right, hiding slots beyond the last digit.
 */
using UnityEngine;

public class DCMeshNumberArray : MonoBehaviour
{
	public Mesh[] numberMeshs;
	public MeshFilter[] numberObject;
	
	public void DisplayNumber(int num)
	{
		string numText = num.ToString();
		for (int i = 0;i<numberObject.Length;i++)
		{
			if (i>=numText.Length)
			{
				numberObject[i].gameObject.SetActive(false);
			}
			else
			{
				numberObject[i].gameObject.SetActive(true);
				// For 42 with three slots, slot 0 gets mesh 4, slot 1 gets mesh 2, and slot 2 is
				// hidden.
				int numberIndex = int.Parse(numText.Substring(i,1));
				numberObject[i].mesh = numberMeshs[numberIndex];
			}
		}
	}
}
