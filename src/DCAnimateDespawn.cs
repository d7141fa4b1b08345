using UnityEngine;
using PathologicalGames;

/// <summary>
/// Exit-animated close that returns the object to its pool when spawned from it and otherwise falls
/// back to the base quit.
/// </summary>
public class DCAnimateDespawn : DCObject {
	public Animator anim;
	public string poolName;
	
	// Use this for initialization
	void Awake () {
		if(anim == null){ anim = gameObject.GetComponent<Animator>(); }
	}

	public override void Quit () {				
		if(anim != null){
			anim.SetTrigger("exitTrigger");
			OnActionEnd.OnAction += QuitEnd;
		}else{
			QuitEnd();
		}
	}

	void QuitEnd(){
		OnActionEnd.OnAction -= QuitEnd;
		// An empty or unknown poolName falls back to the base quit.
		if (PoolManager.Pools.ContainsKey(poolName) && PoolManager.Pools[poolName].IsSpawned(transform)) {
			PoolManager.Pools[poolName].Despawn(transform);
		}else {
			base.Quit();
		}
	}	
}
