/*
 * Registers named resource entries from the inspector into static lookups, so other code can load,
 * preload, unload or instantiate assets by name rather than by path. Each entry loads through
 * DCResources, either cached under an optional tag or as a temporary load that adds nothing to the
 * cache. Awake merges this component's list into the shared registry before deciding whether it
 * becomes Instance, so entries from a destroyed provider still register. The InstancePrefab
 * overloads resolve a name or tag to a prefab and parent, instantiate it, and hand an optional
 * argument to its DCObject.
 */
using UnityEngine;
using System.Collections.Generic;
public class DCResourceProvider : MonoBehaviour {

	public static DCResourceProvider Instance;
	public bool isPrimary;
	public enum ResourceType{
		GameObject,
		Sprite,
		Texture2D,
		Material,
		AudioClip,
	}

	[System.Serializable]
	public class ResourceEntity{
		public string name;
		public string assetPath;
		public string path;
		public ResourceType type;
		public string tag;
		public bool isTemporary;
		
		/// <summary>
		/// Selects the load call by type field, and a temporary entry skips the tagged cache.
		/// AudioClip has a case in neither switch, so it yields null.
		/// </summary>
		public Object Load(){
			if(isTemporary){
				switch(type){
				case ResourceType.GameObject: 
					return DCResources.LoadTemporary<GameObject>(path);
				case ResourceType.Sprite: 
					return DCResources.LoadTemporary<Sprite>(path);
				case ResourceType.Texture2D: 
					return DCResources.LoadTemporary<Texture2D>(path);
				case ResourceType.Material: 
					return DCResources.LoadTemporary<Material>(path);
				}
			}
			switch(type){
			case ResourceType.GameObject: 
				return DCResources.Load<GameObject>(path, tag);
			case ResourceType.Sprite: 
				return DCResources.Load<Sprite>(path, tag);
			case ResourceType.Texture2D: 
				return DCResources.Load<Texture2D>(path, tag);
			case ResourceType.Material: 
				return DCResources.Load<Material>(path, tag);
			}
			return null;
		}
		/// <summary>
		/// Uses the caller's T rather than the type field, so any asset type loads this way.
		/// </summary>
		public T Load<T>() where T : Object{
			if(isTemporary){
				return DCResources.LoadTemporary<T>(path);
			}else{
				return DCResources.Load<T>(path, tag);
			}
		}
		/// <summary>
		/// Drops the path from the cache, and from every tag list only when this entry has a tag.
		/// </summary>
		public void Unload(){
			DCResources.Unload(path, !string.IsNullOrEmpty(tag));
		}
	}

	public List<ResourceEntity> resourcesList;
	/// <summary>
	/// Shared by all providers. The list keeps registration order for preloading, the dictionary
	/// maps name to entry, and an entry enters both only the first time its name is seen.
	/// </summary>
	public static List<ResourceEntity> preparedList;
	public static Dictionary<string, ResourceEntity> preparedDict;


	/// <summary>
	/// Data is merged before the Instance check. Only the first primary provider to wake survives,
	/// and every other provider is destroyed.
	/// </summary>
	void Awake () {
		PrepareData();
		if(Instance==null && isPrimary){
			Instance = this;
		}else{
			Destroy(gameObject);
		}
	}
	public void PrepareData(){
		if(preparedDict==null){
			preparedDict = new Dictionary<string, ResourceEntity>();
		}
		if(preparedList==null){
			preparedList = new List<ResourceEntity>();
		}
		for(int i=0;i<resourcesList.Count;i++){
			// A duplicate name keeps the earlier entry and skips the later one in both
			// collections.
			if(!preparedDict.ContainsKey(resourcesList[i].name)){
				preparedList.Add(resourcesList[i]);
				preparedDict[resourcesList[i].name] = resourcesList[i];
			}
		}
	}
	public static void UnloadTagSet(string tag){
		DCResources.UnloadTagSet(tag);
	}
	/// <summary>
	/// Unknown names are ignored. The static lookups exist only once some provider has run Awake.
	/// </summary>
	public static void Unload(string name){
		if(!preparedDict.ContainsKey(name)){
			return;
		}
		preparedDict[name].Unload();
	}
	/// <summary>
	/// Returns null for an unregistered name, and likewise in the typed overload below.
	/// </summary>
	public static Object Load(string name){
		if(!preparedDict.ContainsKey(name)){
			return null;
		}
		return preparedDict[name].Load();
	}
	public static T Load<T>(string name) where T : Object{
		if(!preparedDict.ContainsKey(name)){
			return null;
		}
		return preparedDict[name].Load<T>();
	}
	/// <summary>
	/// Loads every registered entry whose tag matches, filling the cache for non-temporary entries.
	/// A null or empty tag does nothing.
	/// </summary>
	public static void PreloadResources(string tag){
		if(string.IsNullOrEmpty(tag)){
			return;
		}
		for(int i=0;i<preparedList.Count;i++){
			if(!string.IsNullOrEmpty(preparedList[i].tag) && preparedList[i].tag==tag){
				preparedList[i].Load();
			}
		}
	}
	
	public static GameObject InstancePrefab(string oType, object arg = null, GameObject parentObject = null){
		GameObject go = Load<GameObject>(oType);
		return InstancePrefab(go, arg, parentObject);
	}
	public static GameObject InstancePrefab(string oType, Vector3 pos, Quaternion rot, object arg = null, GameObject parentObject = null){
		GameObject go = Load<GameObject>(oType);
		return InstancePrefab(go, pos, rot, arg, parentObject);
	}
	/// <summary>
	/// These tag overloads find the parent with FindGameObjectWithTag, then forward to the forms
	/// that take a GameObject parent.
	/// </summary>
	public static GameObject InstancePrefab(string oType, object arg = null, string parentTag = null){
		GameObject parent = GameObject.FindGameObjectWithTag(parentTag);
		return InstancePrefab(oType, arg, parent);
	}
	public static GameObject InstancePrefab(string oType, Vector3 pos, Quaternion rot, object arg = null, string parentTag = null){
		GameObject parent = GameObject.FindGameObjectWithTag(parentTag);
		return InstancePrefab(oType, pos, rot, arg, parent);
	}
	public static GameObject InstancePrefab(GameObject obj, object arg = null, string parentTag = null){
		return InstancePrefab(obj, arg, GameObject.FindGameObjectWithTag(parentTag));
	}
	public static GameObject InstancePrefab(GameObject obj, Vector3 pos, Quaternion rot, object arg = null, string parentTag = null){
		return InstancePrefab(obj, pos, rot, arg, GameObject.FindGameObjectWithTag(parentTag));
	}
	/// <summary>
	/// Instantiates the prefab and parents it through DCUtility.setToChild when a parent is given.
	/// If arg is non-null, it calls Startup(arg) on the object's DCObject or logs when there is
	/// none. A null prefab returns null.
	/// </summary>
	public static GameObject InstancePrefab(GameObject obj, object arg = null, GameObject parentObject = null){
		if(obj!=null){
			GameObject go = GameObject.Instantiate(obj);
			if(parentObject!=null){
				DCUtility.setToChild(go, parentObject, true);
			}
			if(arg!=null){
				DCObject dcObj = go.GetComponent<DCObject>();
				if(dcObj!=null){
					dcObj.Startup(arg);
				}else{
					DCDebug.Log("obj has not dcobject");
				}
			}
			return go;
		}
		return null;
	}
	/// <summary>
	/// Positioned variant that also passes pos, rot and a unit scale on to setToChild.
	/// </summary>
	public static GameObject InstancePrefab(GameObject obj, Vector3 pos, Quaternion rot, object arg = null, GameObject parentObject = null){
		if(obj!=null){
			GameObject go = GameObject.Instantiate(obj,pos,rot);
			if(parentObject!=null){
				DCUtility.setToChild(go, parentObject, pos, rot, Vector3.one, true);
			}
			if(arg!=null){
				DCObject dcObj = go.GetComponent<DCObject>();
				if(dcObj!=null){
					dcObj.Startup(arg);
				}else{
					DCDebug.Log("obj has not dcobject");
				}
			}
			return go;
		}
		return null;
	}
}
