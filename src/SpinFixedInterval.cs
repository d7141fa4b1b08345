using UnityEngine;

public class SpinFixedInterval : MonoBehaviour 
{
	/// <summary>
	/// Rotation in degrees applied at each interval step.
	/// </summary>

	public Vector3 rotationsPerSecond = new Vector3(0, 0, 0);

	/// <summary>
	/// Whether the rotation will ignore the time scale.
	/// </summary>

	public bool ignoreTimeScale = false;
	
	/// <summary>
	/// Seconds between spin steps. To make spinning faster, lower this value.
	/// </summary>
	public float interval;

	Transform mTrans;
	float oldRealTime;
	float realDelta;
	float timer;
	
    void Start()
	{
		mTrans = transform;
	}

	void FixedUpdate ()
	{
		if (GetComponent<Rigidbody>() != null)
		{
			timer += ignoreTimeScale ? realDelta : Time.fixedDeltaTime;
			
			// Each time the timer passes interval it resets and turns by a fixed step, so the spin
			// speed depends on interval, not frame rate.
			if(timer > interval)
			{
				timer = 0.0f;
				ApplyDelta();
			}
		}
	}

	public void ApplyDelta ()
	{
		// The value is used as degrees per step, not turns per second.
		Quaternion rotation = Quaternion.Euler(rotationsPerSecond);
		mTrans.rotation = mTrans.rotation * rotation;
	}

	void Update ()
	{
		realDelta = Time.realtimeSinceStartup - oldRealTime;
		oldRealTime = Time.realtimeSinceStartup;

		if (GetComponent<Rigidbody>() == null)
		{
			timer += ignoreTimeScale ? realDelta : Time.smoothDeltaTime;
			
			if(timer > interval)
			{
				timer = 0.0f;
				ApplyDelta();
			}
		}
	}
}
