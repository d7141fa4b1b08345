/*
 * Holds a Hashtable body and merges a newer table into it. Overwrite takes a deep copy, append
 * adds only the missing keys, and update also drops keys that the new table lacks; existing values
 * are never replaced.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DCFileBodyHashtable  {
	public Hashtable fileBody;
	
	public DCFileBodyHashtable(Hashtable body) {
		fileBody = body;
	}
	
	public void versionOverwrite(Hashtable newData) {
		// The old table is emptied first, so any other holder of that reference also sees it
		// empty.
		fileBody.Clear();
		fileBody = DCUtility.DeepCopy(newData);
	}
	
	public void versionAppend(Hashtable newData) {
		if (fileBody == null || newData == null) return;
		foreach( string key in newData.Keys) {
		    if (!fileBody.ContainsKey(key)) {
				fileBody[key] = newData[key];
			}
		}
	}
	
	public void versionUpdate(Hashtable newData) {
		List<string> deletedData = new List<string>();
		if (fileBody == null || newData == null) return;
		foreach( string key in newData.Keys) {
		    if (!fileBody.ContainsKey(key)) {
				fileBody[key] = newData[key];
			} 
		}
		foreach( string key in fileBody.Keys) {
		    if (!newData.ContainsKey(key)) {
				deletedData.Add(key);
			} 
		}
		
		foreach( string key in deletedData) {
			fileBody.Remove(key);
		}
		
		deletedData.Clear();
	}
}
