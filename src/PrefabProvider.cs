/*
 * A single registry of prefabs, set in the inspector, that instantiates them by name or by
 * reference. A name lookup matches a prefab's object name exactly. The InstancePrefab overloads
 * resolve a name or a parent tag and then pass into two core overloads. Those instantiate the
 * prefab, parent the copy through DCUtility.setToChild when a parent is given, and pass arg to the
 * copy's DCObject.Startup. The provider's own object deactivates itself when enabled, so it serves
 * only as a holder.
 */
using UnityEngine;
using System.Collections.Generic;

public class PrefabProvider : MonoBehaviour {
	
	public static PrefabProvider Instance;
	public GameObject[] prefabObject;
	
	void Awake() {
		// A second copy destroys its whole GameObject and keeps the first one as Instance.
		if(Instance != null){
			Destroy(this.gameObject);
			return;
		}
		
		Instance = this;
	}
	
	void OnEnable(){
		// Awake has already set Instance before this runs, so the static reference stays usable
		// after the holder is deactivated.
		gameObject.SetActive(false);
	}

	public GameObject GetPrefabObject(string oType){
		// A null or empty name returns null before any scan; otherwise the first prefab whose name
		// matches is returned.
		if(string.IsNullOrEmpty(oType)){
			return null;
		}
		foreach(GameObject obj in prefabObject){
			if(obj.name==oType){
				return obj;	
			}
		}
		return null;
	}

	public GameObject[] GetPrefabObjects(string oType){
		List<GameObject> arr = new List<GameObject>();
		foreach(GameObject obj in prefabObject){
			if(obj.name==oType){
				arr.Add(obj);	
			}
		}
		// No match gives null, not an empty array.
		if(arr.Count==0){
			return null;	
		}
		return arr.ToArray();
	}

	public GameObject InstancePrefab(string oType, object arg = null, GameObject parentObject = null){
		return InstancePrefab ( GetPrefabObject(oType), arg, parentObject );
	}
	
	public GameObject InstancePrefab(string oType, Vector3 pos, Quaternion rot, object arg = null, GameObject parentObject = null){
		return InstancePrefab ( GetPrefabObject(oType), pos, rot, arg, parentObject );
	}
	
	public GameObject InstancePrefab(string oType, object arg = null,  string parentTag =null){
		return InstancePrefab ( GetPrefabObject(oType), arg, GameObject.FindGameObjectWithTag(parentTag) );
	}
	
	public GameObject InstancePrefab(string oType, Vector3 pos, Quaternion rot, object arg = null,  string parentTag =null){
		return InstancePrefab ( GetPrefabObject(oType), pos, rot, arg, GameObject.FindGameObjectWithTag(parentTag) );
	}


	public GameObject InstancePrefab(GameObject obj, object arg = null,  string parentTag =null){
		return InstancePrefab(obj, arg, GameObject.FindGameObjectWithTag(parentTag));
	}
	
	public GameObject InstancePrefab(GameObject obj, Vector3 pos, Quaternion rot, object arg = null,  string parentTag =null){
		return InstancePrefab(obj, pos, rot, arg, GameObject.FindGameObjectWithTag(parentTag));
	}
	
	public GameObject InstancePrefab(GameObject obj, object arg = null, GameObject parentObject = null){
		if(obj != null){
			GameObject ins = Instantiate(obj);
			if(parentObject != null){
				DCUtility.setToChild(ins, parentObject, true);
			}
			// Startup runs only when arg is non-null and the copy carries a DCObject.
			if(arg != null){
				DCObject dco = ins.GetComponent<DCObject>();
				if(dco != null){
					dco.Startup(arg);	
				}
			}
			return ins;
		}
		return null;	
	}
	
	public GameObject InstancePrefab(GameObject obj, Vector3 pos, Quaternion rot, object arg = null, GameObject parentObject = null){
		if(obj != null){
			GameObject ins = Instantiate(obj, pos, rot);
			if(parentObject != null){
				DCUtility.setToChild(ins, parentObject, pos, rot, Vector3.one, true);
			}
			if(arg != null){
				DCObject dco = ins.GetComponent<DCObject>();
				if(dco != null){
					dco.Startup(arg);	
				}
			}
			return ins;
		}
		return null;	
	}

}	
