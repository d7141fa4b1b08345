/*
 * Wobbles an object around the local rotation captured in Awake. Each enable restores that
 * rotation and starts an iTween rotation toward a random offset, whose completion callback starts
 * another while loop is set; disabling stops the tween.
 */
using UnityEngine;

public class DCRandomRotAnim : MonoBehaviour 
{
	private Vector3 rotCache = Vector3.zero;
	public float range;
	public float speed;
	public bool  x;
	public bool  y;
	public bool  z;
	public iTween.EaseType easetype;
	public bool  loop;
	
	private void Awake()
	{
		rotCache = transform.localEulerAngles;
	}
	
	
	private void OnEnable()
	{
		transform.localEulerAngles = rotCache;
		RotAnim();
	}
	
	private void OnDisable()
	{
		iTween.Stop(gameObject);
	}
	
	
	private Vector3 GetRandRot()
	{
		// Offsets are added to the cached base, not the current angle, so with range 10 the
		// rotation never drifts beyond ±10 degrees on a chosen axis.
		return this.rotCache + new Vector3(x ? Random.Range(-range, range) : 0, y ? Random.Range(-range, range) : 0, z ? Random.Range(-range, range) : 0);
	}
	
	private void RotAnim()
	{
		iTween.RotateTo(gameObject, iTween.Hash("movetopath", false, "islocal", true, "speed", speed, "easetype", easetype, "rotation", this.GetRandRot(), "oncomplete", "EndRot"));
		
	}
	
	private void EndRot()
	{
		if(loop)
		RotAnim();
	}
	
}
