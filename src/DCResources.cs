/*
 * Wraps Resources.Load with a static path-keyed cache, plus per-tag lists of the cached paths
 * loaded under each tag, so a whole tag can be dropped from the cache at once. Every method
 * creates both dictionaries lazily before use.
 */
using UnityEngine;
using System.Collections.Generic;

public static class DCResources {

	public static Dictionary<string, Object> cache;
	public static Dictionary<string, List<string>> tagCache;

	public static T Load<T>(string path, string tag = null) where T : UnityEngine.Object{
		if(cache==null){
			cache = new Dictionary<string, Object>();
		}
		if(tagCache==null){
			tagCache = new Dictionary<string, List<string>>();
		}
		// Only the first load of a path records a tag. A later load with another tag returns the
		// cached object without listing it there. A null result from a missing resource is cached
		// too.
		if(!cache.ContainsKey(path)){
			Object content = Resources.Load<T>(path);
			cache[path] = content;
			if(!string.IsNullOrEmpty(tag)){
				if(!tagCache.ContainsKey(tag)){
					tagCache[tag] = new List<string>();
				}
				tagCache[tag].Add(path);
			}
		}
		return (T)cache[path];
	}
	public static T LoadTemporary<T>(string path) where T : UnityEngine.Object{
		if(cache==null){
			cache = new Dictionary<string, Object>();
		}
		if(tagCache==null){
			tagCache = new Dictionary<string, List<string>>();
		}
		// Reads from the cache when the path is already there, but never adds to it.
		if(!cache.ContainsKey(path)){
			return Resources.Load<T>(path);
		}
		return (T)cache[path];
	}
	public static void Unload(string path, bool removeInTagSetToo = false){
		if(cache==null){
			cache = new Dictionary<string, Object>();
		}
		if(tagCache==null){
			tagCache = new Dictionary<string, List<string>>();
		}
		if(cache.ContainsKey(path)){
			cache.Remove(path);
		}
		if(removeInTagSetToo){
			// Walks each list backwards so that RemoveAt does not skip the element after a removed
			// one.
			foreach(KeyValuePair<string, List<string>> kvp in tagCache){
				if(kvp.Value!=null){
					for(int i=kvp.Value.Count-1;i>=0;i--){
						if(kvp.Value[i]==path){
							kvp.Value.RemoveAt(i);
						}
					}
				}
			}
		}
	}
	public static void UnloadTagSet(string tag){
		if(cache==null){
			cache = new Dictionary<string, Object>();
		}
		if(tagCache==null){
			tagCache = new Dictionary<string, List<string>>();
		}
		if(!tagCache.ContainsKey(tag) || tagCache[tag]==null){
			return;
		}

		for(int i=0;i<tagCache[tag].Count;i++){
			if(cache.ContainsKey(tagCache[tag][i])){
				cache.Remove(tagCache[tag][i]);
			}
		}
		// The tag's list is emptied, but its key stays in tagCache.
		tagCache[tag].Clear();
	}
}
