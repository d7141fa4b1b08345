/*
 * Calls Quit once, destroyTime seconds after each enable. A zero destroyTime turns the timer off.
 */
using UnityEngine;

public class DCSimpleAnimateDespawn : DCAnimateDespawn {
	public float destroyTime=0;
	float endTime;
	bool isQuit;
	public void OnEnable(){
		if(destroyTime!=0){
			endTime = Time.time+destroyTime;
			isQuit=false;
		}else{
			isQuit=true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.time > endTime && !isQuit){
			isQuit=true;
			this.Quit();
		}
	}
}
