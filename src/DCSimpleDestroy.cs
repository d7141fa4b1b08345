/*
 * Counts down from enable or from Init. Once more than destroyTime seconds have passed, it either
 * deactivates the object or passes it to GameObjectProvider's KillObject. Elapsed time uses
 * unscaled real time when ignoreTimeScale is set, so a zero time scale does not stall it.
 */
using UnityEngine;

[AddComponentMenu("ValtaLix/anim/simple Destroy")]
public class DCSimpleDestroy : MonoBehaviour 
{
	public float destroyTime;
	public bool  disableObject;
	public bool  ignoreTimeScale;
	
	private float startTime;
	private bool isCompleted = false;
	
	public void Quit()
	{
		if(disableObject)
		{
			gameObject.SetActive(false);
		}
		else
		{
			GameObjectProvider.Instance.KillObject(gameObject);
		}
	}
	
	public void Init(float _destroyTime, bool _disableObject, bool _ignoreTimeScale)
	{
		destroyTime = _destroyTime;
		disableObject = _disableObject;
		ignoreTimeScale = _ignoreTimeScale;

        isCompleted = false;
	    // Calling Init restarts the countdown from now with the new settings.
	    startTime = ignoreTimeScale ? Time.realtimeSinceStartup : Time.time;
	}
	
	
	private void OnEnable()
	{
		isCompleted = false;
		startTime = ignoreTimeScale ? Time.realtimeSinceStartup : Time.time;
	}
	
	private void Update () 
	{
		if(isCompleted) return;

        if ((!ignoreTimeScale ? Time.time : Time.realtimeSinceStartup) - startTime > destroyTime)
		{
			// Setting the flag before Quit makes the action fire only once per enable.
			isCompleted = true;
			Quit();
		}
	}
}
