/*
 * Each frame writes the cached transform's local scale back onto itself.
 */
using UnityEngine;

[AddComponentMenu("ValtaLix/anim/scaleFix")]
public class DCLocalScaleFix : MonoBehaviour
{
	private Transform myTransform;
	
	void Awake()
	{
		myTransform = transform;
	}
	
	void Update ()
	{
		myTransform.localScale = myTransform.localScale;
	}
}
