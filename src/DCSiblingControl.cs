/*
 * Keeps a UI element at a chosen position among its siblings, counted from the first child or,
 * with fromLast, back from the end. The index is applied at once on enable, once at the end of the
 * frame after enabling, or every frame in Update, depending on the flags.
 */
using UnityEngine;
using System.Collections;

public class DCSiblingControl : MonoBehaviour 
{
	public int siblingIndex;
	public bool fromLast;
	public bool everyFrame;
	public bool immediatly;
	
	private void OnEnable()
	{
		if(immediatly)
		{
			if(fromLast)
			{
				// With fromLast, siblingIndex 1 among 5 children gives index 4, the last slot.
				transform.SetSiblingIndex(transform.parent.childCount - siblingIndex);
			}
			else
			{
				transform.SetSiblingIndex(siblingIndex);
			}
		}
		else if(!everyFrame)
		{
			StartCoroutine(SetSiblingIndex());
		}
		
	}
	
	IEnumerator SetSiblingIndex()
    {
        yield return new WaitForEndOfFrame();
		if(fromLast)
		{
			transform.SetSiblingIndex(transform.parent.childCount - siblingIndex);
		}
		else
		{
			transform.SetSiblingIndex(siblingIndex);
		}
	}
	
	private void Update()
	{
		if(everyFrame)
		{
			if(fromLast)
			{
				transform.SetSiblingIndex(transform.parent.childCount - siblingIndex);
			}
			else
			{
				transform.SetSiblingIndex(siblingIndex);
			}
		}
	}
}
