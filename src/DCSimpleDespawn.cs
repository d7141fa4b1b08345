/*
 * Returns this object to the named PoolManager pool after destroyTime seconds in game or real
 * time, or just deactivates it if that pool did not spawn it. It can also despawn when disabled.
 */
using UnityEngine;

[AddComponentMenu("ValtaLix/anim/simple Despawn")]
public class DCSimpleDespawn : MonoBehaviour {

	public float destroyTime=0;
	public string poolName;
	public bool disableToDespawn;
	public bool isRealTime;
	/// <summary>
	/// Keeps the object from being despawned twice between one enable and the next.
	/// </summary>
	bool isDespawned;
	float disableTime;
		
	public void Quit(){
		if(PathologicalGames.PoolManager.Pools[poolName].IsSpawned(transform)){
			if(!isDespawned){
				isDespawned=true;
				PathologicalGames.PoolManager.Pools[poolName].Despawn(transform);
			}
		}else{
			gameObject.SetActive(false);
		}
	}
	public void OnEnable(){
		isDespawned=false;
		if(destroyTime!=0){
			if(isRealTime){
				disableTime = Time.realtimeSinceStartup+destroyTime;
			}else{
				disableTime = Time.time+destroyTime;
			}
		}else{
			// A zero delay stores 0, which the disableTime > 0 check in Update treats as no timer.
			disableTime=0;
		}
	}
	void OnDisable(){
		if(disableToDespawn){
			if(!isDespawned){
				if(PathologicalGames.PoolManager.Pools[poolName].IsSpawned(transform)){
					isDespawned=true;
					PathologicalGames.PoolManager.Pools[poolName].Despawn(transform);
				}
			}
		}
	}
	void Update () {
		if((isRealTime && Time.realtimeSinceStartup > disableTime) || (!isRealTime && Time.time > disableTime)){
			if(disableTime > 0 && !isDespawned){
				Quit();
			}
		}
	}
}
