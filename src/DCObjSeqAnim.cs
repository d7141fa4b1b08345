/*
 * Drives a tab selector through its tabs as a curve of time since enable runs from 0 to 1.
 */
using UnityEngine;

public class DCObjSeqAnim : MonoBehaviour 
{
	public DCTabSelect objSeq;
	public AnimationCurve animCurve;
	private float startTime;
	private int oldTab=-1;
	
	void OnEnable()
	{
		oldTab=-1;
		startTime = Time.time;
	}
	void Update () 
	{
		float t = animCurve.Evaluate(Time.time-startTime);
		int tabToShow = Mathf.Clamp(Mathf.FloorToInt(t*objSeq.tabLength),0,objSeq.tabLength-1);
		// TabSelect is called only when the index changes; resetting oldTab on enable forces the
		// first selection.
		if (oldTab!=tabToShow)
		{
			objSeq.TabSelect(tabToShow);
			oldTab=tabToShow;
		}
	}
}
