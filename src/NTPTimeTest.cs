/*
 * Test button that asks the first NTPTime found for the time and prints the result.
 */
using System;
using UnityEngine.UI;

public class NTPTimeTest : UnityEngine.MonoBehaviour {
	public Text timeText;
	
	public NTPTimeTest() {
	}
	
	public void ButtonAct_GetTime()
	{
		NTPTime ntpTime = FindObjectOfType<NTPTime>();
		ntpTime.GetWWWTime( 
			(bool isSuccess, DateTime nowSave) =>
			{ 
				// " > " marks success and "X " the device-clock fallback; the second line shifts
				// by -7 hours, then converts to UTC.
				timeText.text = 
					((isSuccess)?" > ":"X ") 
					+ "now : " + nowSave
					+ "\npst :" + TimeZoneInfo.ConvertTimeToUtc(nowSave.AddHours(-7));
			}
		);
	}
}
