/*
 * Ties side effects to a game object through small public methods that each take at most one index
 * or string. They play a sound, instantiate or pool-spawn a prefab at this object's position,
 * start or stop an entry of the particle and animation arrays, or forward a message or action
 * callback to a DCObject on the same object. Every index-based method ignores indices past the end
 * of its array. PrefabSpawn and DespawnThisObj both use poolName, so they act on the same pool.
 */
using UnityEngine;
using PathologicalGames;

[AddComponentMenu("ValtaLix/anim/Action in animation")]
public class DCActionInAnim : MonoBehaviour {
	public ParticleSystem[] particleObj;
	public GameObject[] prefabObj;
	public ObjectToAnimation[] objAnim;

	public string poolName = null;
	public string spawnAnchorTag = null;

	[System.Serializable]
	public class ObjectToAnimation{
		public GameObject obj;
		public string animName;

		public void play(){
			// An empty animName plays the Animation component's default clip; otherwise it plays
			// the named clip.
			if(string.IsNullOrEmpty(animName))obj.GetComponent<Animation>().Play();
			else obj.GetComponent<Animation>().Play(animName);
		}

		public void stop(){
			obj.GetComponent<Animation>().Stop();
		}
	}

	public void SoundPop(string sound){
        DCUtility.soundPopAtOrigin(sound);
	}

	public void PrefabPop(int num){
        if (prefabObj == null) return;
        if (num < 0 || num >= prefabObj.Length) return;
        
		GameObject g = Instantiate (prefabObj [num]);
		g.transform.position = transform.position;
	}

	public void PrefabSpawn(int num){
		if (prefabObj == null)return;
		if (num < 0 || num >= prefabObj.Length) return;

		// The pool is created on first use, so poolName needs no setup beforehand; later calls
		// reuse the same pool.
		if(!PoolManager.Pools.ContainsKey(poolName)){
			PoolManager.Pools.Create(poolName);
		}

		Transform t;
		if(!string.IsNullOrEmpty(spawnAnchorTag)){
			t = PoolManager.Pools[poolName].Spawn(prefabObj[num], GameObject.FindGameObjectWithTag(spawnAnchorTag).transform);
		}else{
			t = PoolManager.Pools[poolName].Spawn(prefabObj[num]);
		}
		// The spawned instance is set to unit scale and made active, then moved to this object's
		// world position whether or not an anchor parented it.
		t.localScale = Vector3.one;
		t.gameObject.SetActive(true);
		t.position = transform.position;
	}

	public void DespawnThisObj(){
		PoolManagerUtility.Despawn(poolName, transform);
	}

	public void playAnimOfObject(int num){
		if (objAnim == null)return;
		if (num >= objAnim.Length)return;
		objAnim[num].play();
	}

	public void particlePlay(int num){
		if (particleObj == null)return;
		if (num >= particleObj.Length)return;
		particleObj[num].Play();
	}

	public void particleStop(int num){
		if (particleObj == null)return;
		if (num >= particleObj.Length)return;
		particleObj[num].Stop();
		particleObj[num].Clear();
	}

	public void mesageToObject(string msg) {
        // This forwarder and the three below look up the DCObject on every call and do nothing
        // when there is none.
        DCObject obj = gameObject.GetComponent<DCObject>();
        if (obj == null) return;
        obj.Message(msg);
    }

    public void sendActionStart() {
        DCObject obj = gameObject.GetComponent<DCObject>();
        if (obj == null) return;
        obj.OnActionStart.doAction();
    }

    public void sendActionImpact() {
        DCObject obj = gameObject.GetComponent<DCObject>();
        if (obj == null) return;
        obj.OnActionImpact.doAction();
    }

    public void sendActionEnd() {
        DCObject obj = gameObject.GetComponent<DCObject>();
        if (obj == null) return;
        obj.OnActionEnd.doAction();
    }
}
