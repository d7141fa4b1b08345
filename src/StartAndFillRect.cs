/*
 * On start, stretches its RectTransform over its parent with a centred pivot and unit scale,
 * enlarged by extendSize overall on each axis.
 */
using UnityEngine;

public class StartAndFillRect : MonoBehaviour 
{
	public float extendSize;
	
	void Start()
	{
		RectToFill();
	}
	
	void RectToFill()
	{
		RectTransform rt = transform as RectTransform;
		// With full-stretch anchors, sizeDelta adds to the parent's size; e.g. 20 makes the rect
		// 10 units larger on every side.
		rt.sizeDelta = new Vector2(extendSize, extendSize);
		rt.anchorMin = Vector2.zero;
		rt.anchorMax = Vector2.one;
		rt.localPosition = Vector3.zero;
		rt.localScale = Vector3.one;
		rt.pivot = Vector2.one * 0.5f;
	}
}
