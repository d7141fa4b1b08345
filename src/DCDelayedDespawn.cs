/*
 * Returns this object to its pool after a delay, using the stored poolName and delayTime unless a
 * call supplies a non-empty name or a non-negative time.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class DCDelayedDespawn : MonoBehaviour {
	public string poolName;
	public float delayTime;
	
	public virtual void DelayedQuit( string poolName, float time = -1) {
		Quit(poolName, time);
	}
	
	void Quit(string poolName, float time) {
		// A coroutine cannot start on an inactive object, so the call is dropped.
		if (!gameObject.activeSelf) return;
		if (!string.IsNullOrEmpty(poolName)) this.poolName = poolName;
		if (time >= 0) this.delayTime = time;
		StartCoroutine(QuitDelayed());
	}
	
	IEnumerator QuitDelayed() {
		yield return new WaitForSeconds(delayTime);
		PoolManagerUtility.Despawn(poolName, transform);
	}
}
