/*
 * Rotates its transform at a per-axis rate in turns per second, randomised once per enable. It
 * rotates in FixedUpdate when a Rigidbody is attached and in Update otherwise. Update always
 * measures real elapsed time, which replaces the scaled delta when ignoreTimeScale is set.
 */
using UnityEngine;

public class SpinFixed : MonoBehaviour 
{
	/// <summary>
	/// Rotation speed in full turns per second.
	/// </summary>

	public Vector3 rotationsPerSecond = new Vector3(0, 0, 0);
	
	public Vector3 rotationRandomRange = new Vector3(0, 0, 0);
	
	private Vector3 realRotationPerSecond;

	/// <summary>
	/// Whether the rotation will ignore the time scale.
	/// </summary>

	public bool ignoreTimeScale = false;

	Transform mTrans;
	float oldRealTime;
	float realDelta;

	void OnEnable()
	{
		mTrans = transform;
		
		// Each axis gets its own random offset between -range and +range, added to the base rate.
		realRotationPerSecond = rotationsPerSecond 
				+ new Vector3(
					Random.Range(-rotationRandomRange.x, rotationRandomRange.x), 
					Random.Range(-rotationRandomRange.y, rotationRandomRange.y),
					Random.Range(-rotationRandomRange.z, rotationRandomRange.z));
	}

	void FixedUpdate ()
	{
		// FixedUpdate and Update test the Rigidbody in opposite ways, so only one of them rotates
		// the object each step.
		if (GetComponent<Rigidbody>() != null)
		{
			ApplyDelta(ignoreTimeScale ? realDelta : Time.fixedDeltaTime);
		}
	}

	public void ApplyDelta (float delta)
	{
		// Converts turns to degrees; e.g. 0.5 turns per second over 0.02 s gives 0.5 × 0.02 × 360
		// = 3.6 degrees.
		delta *= 360;
		Quaternion rotation = Quaternion.Euler(realRotationPerSecond * delta);
		// Multiplying on the right applies the step in the object's local space.
		mTrans.rotation = mTrans.rotation * rotation;
	}

	void Update ()
	{
		// oldRealTime starts at zero, so the first measured realDelta covers all the time since
		// startup.
		realDelta = Time.realtimeSinceStartup - oldRealTime;
		oldRealTime = Time.realtimeSinceStartup;

		if (GetComponent<Rigidbody>() == null)
		{
			ApplyDelta(ignoreTimeScale ? realDelta : Time.smoothDeltaTime);
		}
	}
}
