/*
 * Singleton that fetches the time from a web time service. A coroutine waits up to five seconds
 * for the request, then calls back with success and the parsed local time, or with failure and the
 * device clock. isReady is false while a request runs.
 */
using System;
using UnityEngine;

public class NTPTime : MonoBehaviour {
	public static NTPTime	Instance;
	public 		bool		isReady;
	
	void Awake() {
		// A second instance, or any instance created before StartFlag.isStart, destroys itself.
		if (Instance != null || !StartFlag.isStart) {		// Startflag가 리셋이 되면 안되므로 수정한다.
			Destroy(gameObject);
		} else {
			Instance = this;
			isReady = false;
		}
	}

	public void GetWWWTime(System.Action<bool,DateTime> timeRecieve) {
		StartCoroutine(GetWWWTimeExecute(timeRecieve));
	}

	public System.Collections.IEnumerator GetWWWTimeExecute(System.Action<bool,DateTime> timeRecieve) {
		float timeOut = 5.0f;
		float timer = 0.0f;
		bool failed = false;
		
		var dateTime = DateTime.MinValue;
		var www = new WWW("http://nist.time.gov/actualtime.cgi?lzbc=siqm9b");
		
		isReady = false;

		while (!www.isDone) {
			
			if( timer > timeOut )
			{
				failed = true;
				break;
			}
			// The timeout counts scaled frame time, so a time scale of 0 stops it.
			timer += Time.deltaTime;
			yield return null;
		}
		long microseconds = 0;
		// A reply without a numeric time= value fails like an error does.
		if (string.IsNullOrEmpty(www.error) && !failed && long.TryParse(System.Text.RegularExpressions.Regex.Match(www.text,"(?<=\\btime=\")[^\"]*").Value, out microseconds)) {
			// Takes the quoted value after time= and divides it by 1000, treating it as
			// microseconds: 1,000,000 becomes 1000 ms, one second after the Unix epoch, and the
			// result is then made local.
			double  milliseconds = microseconds / 1000.0;
			dateTime = new DateTime(1970, 1, 1).AddMilliseconds(milliseconds).ToLocalTime();
			
			isReady = true;
			
			if (timeRecieve != null)
				timeRecieve(true,dateTime);
		} else {
			isReady = true;
			
			if (timeRecieve != null)
				timeRecieve(false,DateTime.Now);
		}
		www.Dispose();
	}
}
