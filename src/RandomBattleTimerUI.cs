/*
 * Counts down to the next allowed random battle from the stored last battle time, and tints the
 * button active once the wait is over. The deadline is recomputed whenever UserData raises its
 * last-time change event, which is subscribed only while enabled. Between events, Update polls
 * five times a second.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class RandomBattleTimerUI : MonoBehaviour {
	
	public Text timerText;
	public Image buttonImage;
	float nextRandomBattleTime;
	public GameObject timerAnchor;
	public Color activeBtnColor;
	public Color deactiveBtnColor;
	bool isAcitved;
	float nextUpdateTime;

	void OnEnable () {
		if(DataClass.Instance == null || !StartFlag.isStart){
			return;
		}
			
		DataClass.Instance.userData.OnLastRandomBattleTimeChange.OnAction += UpdateTimer;
		nextUpdateTime = Time.time;
		UpdateTimer(DataClass.Instance.userData.LastRandomBattleTime);
	}
	
	void OnDisable(){
		if(DataClass.Instance == null || !StartFlag.isStart){
			return;
		}
		DataClass.Instance.userData.OnLastRandomBattleTimeChange.OnAction -= UpdateTimer;
	}
	
	void UpdateTimer(double lastTime){
		isAcitved = false;
		UserData userData = DataClass.Instance.userData;
		// The remaining minutes are the interval minus the minutes since lastTime, an OLE
		// Automation date, floored at 0 and converted to seconds on the realtime clock. If the
		// interval were 30 and 10 minutes had passed, the deadline would be 1200 seconds from now.
		nextRandomBattleTime = (Mathf.Max(0f, (float)( DCConst.randomBattleIntervalMin - (DateTime.Now - DateTime.FromOADate(lastTime)).TotalMinutes ) ) * 60f) + Time.realtimeSinceStartup;
		if(nextRandomBattleTime <= Time.realtimeSinceStartup){
			isAcitved = true;
		}
		UpdateMode();
	}
	
	void UpdateMode(){
		if(isAcitved){
			timerAnchor.SetActive(false);
			buttonImage.color = activeBtnColor;
		}else{
			timerAnchor.SetActive(true);
			timerText.text = DCUtility.GetTimeString( nextRandomBattleTime - Time.realtimeSinceStartup + 1f, 0);
			buttonImage.color = deactiveBtnColor;
		}
	}
	
	public float GetRemainTime(){
		return Mathf.Max(0f, nextRandomBattleTime - Time.realtimeSinceStartup);
	}
	
	void Update () {
		
		if(Time.time >= this.nextUpdateTime){
			// Stepping from the last due time, not from now, keeps the ticks on a 0.2 second grid.
			nextUpdateTime = nextUpdateTime + 0.2f;
			if(isAcitved){
				if(nextRandomBattleTime > Time.realtimeSinceStartup){
					isAcitved = false;
					this.UpdateMode();
				}
				
			}else{
				if(nextRandomBattleTime <= Time.realtimeSinceStartup){
					isAcitved = true;
					this.UpdateMode();
				}
				timerText.text = DCUtility.GetTimeString( nextRandomBattleTime - Time.realtimeSinceStartup + 1f, 0);
			}
		}
	}
}
