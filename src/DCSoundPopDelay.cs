/*
 * popTime is static, so all instances share one cooldown of delayTime, measured in GetMSTime's
 * units.
 */
using UnityEngine;

public class DCSoundPopDelay : MonoBehaviour {
	public string soundName;
	public float delayTime;
	
	static float popTime;
	void OnEnable(){
	
		if(DCUtility.GetMSTime()-popTime < delayTime){
			return;
		}
		popTime = DCUtility.GetMSTime();
		DCUtility.soundPopAtOrigin (soundName, false);
	}
}
