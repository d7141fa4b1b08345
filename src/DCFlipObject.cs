/*
 * Flips an object half a turn about one chosen axis while its position lies past a threshold on
 * another chosen axis, and restores its starting rotation otherwise. Awake records the starting
 * Euler angles once, and each frame Update rebuilds the rotation from that record, so flips never
 * pile up.
 */
using UnityEngine;

public class DCFlipObject : MonoBehaviour 
{
	public enum VectorAxis
	{
		X, Y, Z
	}
	public VectorAxis flipAxis;
	public VectorAxis testAxis;
	public float offset = 0;
	public bool isGreater;
	Transform myTransform;
	Vector3 originalRot;

	void Awake()
	{
		myTransform = transform;
		originalRot = transform.eulerAngles;
	}

	// Update is called once per frame
	void Update () 
	{
		bool isFlip = false;
		
		switch(testAxis)
		{
			case VectorAxis.X:
				// With isGreater set, the flip needs the position above offset; without it, below.
				// A position exactly equal to offset never flips.
				if(myTransform.position.x > offset && isGreater || myTransform.position.x < offset && !isGreater)
				{
					isFlip = true;
				}
				break;
			case VectorAxis.Y:
				if(myTransform.position.y > offset && isGreater || myTransform.position.y < offset && !isGreater)
				{
					isFlip = true;
				}
				break;
			case VectorAxis.Z:
				if(myTransform.position.z > offset && isGreater || myTransform.position.z < offset && !isGreater)
				{
					isFlip = true;
				}
				break;
		}
		
		if(isFlip)
		{
			switch(flipAxis)
			{
				case VectorAxis.X:
					transform.eulerAngles = originalRot + new Vector3(180, 0, 0);
					break;
				case VectorAxis.Y:
					transform.eulerAngles = originalRot + new Vector3(0, 180, 0);
					break;
				case VectorAxis.Z:
					transform.eulerAngles = originalRot + new Vector3(0, 0, 180);
					break;
			}
		}
		else
		{
			transform.eulerAngles = originalRot;
		}
	}
}
