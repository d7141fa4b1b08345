/*
 * Moves a transform's local position from pos1 to pos2 by a curve of seconds since enable, acting
 * on this object when no target is given.
 */
using UnityEngine;
public class DCLocalPosAnim : MonoBehaviour 
{
	public Vector3 pos1,pos2;
	public AnimationCurve animCurve;
	private float startTime;
	private Transform myTransform;

	public Transform targetObject;
	
	void Awake () 
	{
		if (targetObject==null)
		{
			targetObject = transform;
		}
	}
	void OnEnable()
	{
		startTime = Time.time;
		targetObject.localPosition = Vector3.Lerp(pos1,pos2,0);
	}
	void Update () 
	{
		targetObject.localPosition = Vector3.Lerp(pos1,pos2,animCurve.Evaluate(Time.time-startTime));
	}
}
