/*
 * Pooled timer that waits destroyTime seconds of scaled or real time. It then hands its stored
 * message and sound to ToasterMessage and calls GameObjectProvider.KillObject on itself. Init and
 * OnEnable both restart the clock, so an object reused from the pool starts a fresh delay.
 */
using UnityEngine;

public class MsgSimpleTextDelayed : MonoBehaviour {

	public float 			destroyTime;		// 몇초후에 삭제될 것인가 체크하는 변수
	private float 			startTime;				// 시작 시각 체크
	private bool			isRealTime;
	private bool			isCompleted;
	
	public string msg;
	public string sound;

	public void Quit()
	{
		GameObjectProvider.Instance.KillObject(gameObject);
	}
	
	public void Init (float _destroyTime, string _msg, string _sound, bool _isRealTime = false) {
		destroyTime = _destroyTime;
	
		msg = _msg;
		sound = _sound;
		
		isRealTime = _isRealTime;
	
		isCompleted = false;	// 초기화

		if (isRealTime) {
			startTime = Time.realtimeSinceStartup;	// 시작 시간 체크
		} else {
			startTime = Time.time;	// 시작 시간 체크
		}
	}

	/// <summary>
	/// A re-enabled object restarts here with its last isRealTime; an Init that follows resets the
	/// clock again.
	/// </summary>
	void OnEnable() {
		isCompleted = false;
		if (isRealTime) {
			startTime = Time.realtimeSinceStartup;	// 시작 시간 체크
		} else {
			startTime = Time.time;	// 시작 시간 체크
		}
	}
	
	void Update () {
		if (isCompleted) {
			return;
		}
		
		// destroyTime 경과 후에 자신을 배경풀로 돌려보낸다.
		if ((isRealTime && (Time.realtimeSinceStartup-startTime) > destroyTime)
		    || ( ! isRealTime && (Time.time-startTime) > destroyTime)) {
			
			// Blocks later frames from posting again. Example: destroyTime 2 started at 10 s posts
			// on the first frame after 12 s.
			isCompleted = true;
			
			ToasterMessage.Instance.SetSimpleMessage(msg, sound);
			Quit();
		}
	}
}
