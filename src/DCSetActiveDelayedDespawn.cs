/*
 * Shows startObject and hides endObject on enable, then swaps them when DelayedQuit starts, before
 * the base class's delayed despawn.
 */
using UnityEngine;

public class DCSetActiveDelayedDespawn : DCDelayedDespawn {

	public GameObject[] startObject;
	public GameObject[] endObject;

	void OnEnable () {
		foreach(GameObject go in startObject){
			go.SetActive(true);
		}
		foreach(GameObject go in endObject){
			go.SetActive(false);
		}
	}
	
	public override void DelayedQuit(string poolName, float time){
		foreach(GameObject go in startObject){
			go.SetActive(false);
		}
		foreach(GameObject go in endObject){
			go.SetActive(true);
		}
		base.DelayedQuit(poolName, time);
	}
}
