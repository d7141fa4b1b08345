/*
 * Registers RunMe with PoolManager for the pool named poolName; RunMe logs that pool's name.
 */
using UnityEngine;
using PathologicalGames;

public class OnCreatedDelegateExample : MonoBehaviour {
	public string		poolName = "Shapes";

    void Awake() {
		PoolManager.Pools.AddOnCreatedDelegate(poolName, (pool) => RunMe(pool));
    }


    public void RunMe(SpawnPool pool) {
        Debug.Log("OnCreatedDelegateExample RunMe ran for pool " + pool.poolName);
    }
}
