/*
 * Static helpers around PathologicalGames PoolManager that spawn into a named pool and despawn
 * from it. Spawning creates the pool the first time its name is used. Despawning an object the
 * pool did not spawn falls back to deactivating it. A delayed despawn is handed to the object's
 * DCDelayedDespawn component when it has one.
 */
using UnityEngine;

public class PoolManagerUtility : MonoBehaviour {
	
	public static void Despawn(string poolName, Transform obj, bool dontTriggerNoSpawned = false){
		// A null object is ignored.
		if(obj == null){
			return;
		}
		
		if(PathologicalGames.PoolManager.Pools.ContainsKey(poolName)){
			if(PathologicalGames.PoolManager.Pools[poolName].IsSpawned(obj)){
				PathologicalGames.PoolManager.Pools[poolName].Despawn(obj);
				return;
			}
		}
		// An object the pool does not hold is deactivated instead, unless dontTriggerNoSpawned is
		// set; an object that is already inactive is left alone.
		if(!dontTriggerNoSpawned && obj.gameObject.activeSelf){
			obj.gameObject.SetActive(false);	
		}
	}
	
	public static void DespawnToParent(string poolName, Transform obj, Transform parent, bool dontTriggerNoSpawned = false){
		if(obj == null){
			return;
		}
		
		if(PathologicalGames.PoolManager.Pools.ContainsKey(poolName)){
			if(PathologicalGames.PoolManager.Pools[poolName].IsSpawned(obj)){
				PathologicalGames.PoolManager.Pools[poolName].Despawn(obj, parent);
				return;
			}
		}
		if(!dontTriggerNoSpawned && obj.gameObject.activeSelf){
			obj.gameObject.SetActive(false);	
		}
		
	}
	
	public static void DelayedDespawn(string poolName, Transform obj, float time){
		// Without a DCDelayedDespawn component the object is despawned at once and time is not
		// used.
		DCDelayedDespawn despawnComp = obj.GetComponent<DCDelayedDespawn>();
		if(despawnComp != null){
			despawnComp.DelayedQuit(poolName, time);
		}else{
			PoolManagerUtility.Despawn(poolName, obj);
		}
	}
	
	public static Transform Spawn(string poolName, GameObject prefab, string parentTag){
		
		// The tag must match an active object; otherwise the lookup yields null and reading its
		// transform throws.
		return Spawn(poolName, prefab, GameObject.FindGameObjectWithTag(parentTag).transform);
	}
	
	public static Transform Spawn(string poolName, GameObject prefab, Transform parentObj = null){
		if(prefab == null){
			return null;
		}
		
		// A missing pool is created here, so the first spawn under a new name also sets up that
		// pool.
		if(!PathologicalGames.PoolManager.Pools.ContainsKey(poolName)){
			PathologicalGames.PoolManager.Pools.Create(poolName);
		}
		
		if(parentObj == null){
			return PathologicalGames.PoolManager.Pools[poolName].Spawn(prefab);
		}else{
			return PathologicalGames.PoolManager.Pools[poolName].Spawn(prefab, parentObj);
		}		
	}
	
	public static Transform Spawn(string poolName, GameObject prefab, Vector3 pos, Quaternion rot, Transform parentObj = null){
		if(prefab == null){
			return null;
		}
		
		if(!PathologicalGames.PoolManager.Pools.ContainsKey(poolName)){
			PathologicalGames.PoolManager.Pools.Create(poolName);
		}
		
		if(parentObj == null){
			return PathologicalGames.PoolManager.Pools[poolName].Spawn(prefab, pos, rot);
		}else{
			return PathologicalGames.PoolManager.Pools[poolName].Spawn(prefab, pos, rot, parentObj);
		}				
	}
}
