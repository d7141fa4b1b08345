/*
 * Logs the object and pool names when PoolManager sends the OnSpawned and OnDespawned messages to
 * this pooled instance.
 */
using UnityEngine;
using PathologicalGames;

public class OnSpawnedExample : MonoBehaviour {

    void OnSpawned(SpawnPool pool) {
        Debug.Log(string.Format("OnSpawnedExample | OnSpawned running for '{0}' in pool '{1}'.", 
            this.name, pool.poolName));
    }

    void OnDespawned(SpawnPool pool) {
        Debug.Log(
            string.Format("OnSpawnedExample | OnDespawned unning for '{0}' in pool '{1}'.", this.name, pool.poolName));
    }
}
