/*
 * Describes one data file: its name, version, read and write times, merge rule and a body of any
 * type. versionControl merges a newer DCFileData into this one by the newer file's rule, working
 * on Hashtable bodies and, for append, on dictionaries of Hashtables, and then takes the newer
 * version.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// DCDefault and noControl both make versionControl return without merging or changing the version.
/// </summary>
public enum DCFileVersionControlType  {DCDefault, noControl, overwrite, append, update};

[Serializable]
public class DCFileData  {
	
	public Version version;
	
	public string fileName;

	public DCFileVersionControlType versionControlType;

	public DateTime readTime;
	public DateTime writeTime;
	
	/// <summary>
	/// The public field and the FileBody property expose the same object; setting either one skips
	/// version control.
	/// </summary>
	public object fileBody;
	
	public object FileBody {
		get {
			return fileBody;
		}
		set {
			fileBody = value;
		}
	}
	
	
	/// <summary>
	/// Leaves every field at its default value.
	/// </summary>
	public DCFileData() {
		
	}
	
	//-- no control, no body.
	public DCFileData(Version ver, string name) {
		version = ver;
		fileName = name;
		versionControlType = DCFileVersionControlType.noControl;
	}
	public DCFileData(string name) {
		version = new Version(0,0,0);
		fileName = name;
		versionControlType = DCFileVersionControlType.noControl;
	}
	
	//-- exist control, no body.
	public DCFileData(Version ver, string name, DCFileVersionControlType cType) {
		version = ver;
		fileName = name;
		versionControlType = cType;
	}
	public DCFileData(string name, DCFileVersionControlType cType) {
		version = new Version(0,0,0);
		fileName = name;
		versionControlType = cType;
	}
	
	//-- no control, exist body.
	
	
	public DCFileData(string name, object body) {
		version = new Version(0,0,0);
		fileName = name;
		versionControlType = DCFileVersionControlType.noControl;
		fileBody = body;
	}
	
	//-- Exist control, exist body
	public DCFileData(Version ver, string name, DCFileVersionControlType cType, object body) {
		version = ver;
		fileName = name;
		versionControlType = cType;
		fileBody = body;
	}
	public DCFileData(string name, DCFileVersionControlType cType, object body) {
		version = new Version(0,0,0);
		fileName = name;
		versionControlType = cType;
		fileBody = body;
	}
	
	
	
	public virtual void versionControl(DCFileData newVersion) {
		if (newVersion == null) return;
		
		// Nothing merges unless both bodies exist and share exactly the same runtime type.
		if (fileBody == null || newVersion.FileBody == null) return;
		if (fileBody.GetType() != newVersion.FileBody.GetType()) return;
		
		switch (newVersion.versionControlType) {
		case DCFileVersionControlType.DCDefault:
			return;
		case DCFileVersionControlType.noControl:
			return;
		case DCFileVersionControlType.overwrite:
			versionControlOverwrite(newVersion.fileBody);
			break;
		case DCFileVersionControlType.append:
			versionControlAppend(newVersion.fileBody);
			break;
		case DCFileVersionControlType.update:
			versionControlUpdate(newVersion.fileBody);
			break;
		}
		
		// This is reached only for overwrite, append and update; when a rule does not handle the
		// body type, the body stays as it is but the version still advances.
		version = newVersion.version;
		
	}
	
	
	/// <summary>
	/// Keeps the newer object itself, so later changes to that object show here too.
	/// </summary>
	void versionControlOverwrite(object newBody) {
		fileBody = newBody;
	}
	
	void versionControlAppend(object newBody) {
		
		if (fileBody.GetType() == typeof(Hashtable)) {
			hashtableVersionAppend(fileBody as Hashtable, newBody as Hashtable);
		} else if (fileBody.GetType() == typeof(Dictionary<string, Hashtable>)) {
			dicHashtableVersionAppend(fileBody as Dictionary<string, Hashtable>, newBody as Dictionary<string, Hashtable>);
		}
		
	}
	
	void versionControlUpdate(object newBody) {
		
		if (fileBody.GetType() == typeof(Hashtable)) {
			hashtableVersionUpdate(fileBody as Hashtable, newBody as Hashtable);
		}
		
	}
	
	/// <summary>
	/// Example: old {a:1} and new {a:5, b:2} give {a:1, b:2}; the keys must be strings, or the cast
	/// throws.
	/// </summary>
	void hashtableVersionAppend(Hashtable oldData, Hashtable newData) {
		if (oldData == null || newData == null) return;
		foreach( string key in newData.Keys) {
		    if (!oldData.ContainsKey(key)) {
				oldData[key] = newData[key];
			}
		}
	}
	
	public void hashtableVersionUpdate(Hashtable oldData, Hashtable newData) {
		//기존 데이터는 지우고 새로운 데이터는 추가.
		List<string> deletedData = new List<string>();

		if (oldData == null || newData == null) return;
		// Example: old {a:1, b:2} and new {b:9, c:3} give {b:2, c:3}.
		foreach( string key in newData.Keys) {
		    if (!oldData.ContainsKey(key)) {
				oldData[key] = newData[key];
			} 
		}

		// Removals are gathered first, because removing from a Hashtable while enumerating its
		// keys throws.
		foreach( string key in oldData.Keys) {
		    if (!newData.ContainsKey(key)) {
				deletedData.Add(key);
			} 
		}

		foreach( string key in deletedData) {
			oldData.Remove(key);
		}
		deletedData.Clear();
	}	
	
	/// <summary>
	/// Tables found in both are merged key by key; a missing table is taken from newData as the
	/// same instance.
	/// </summary>
	void dicHashtableVersionAppend(Dictionary<string, Hashtable> oldData, Dictionary<string, Hashtable> newData) {
		foreach (string tableKey in newData.Keys) {
			if (oldData.ContainsKey(tableKey)) {
				hashtableVersionAppend(oldData[tableKey], newData[tableKey]);
			} else {
				oldData[tableKey] = newData[tableKey];
			}
		}	
	}
	
	/// <summary>
	/// Appends first, then applies the key-level update to each table that newData also has; tables
	/// absent from newData are removed afterwards.
	/// </summary>
	void dicHashtableVersionUpdata(Dictionary<string, Hashtable> oldData, Dictionary<string, Hashtable> newData) {
		dicHashtableVersionAppend(oldData, newData);
		List<string> deletedKey = new List<string>();
		
		foreach (string tableKey in oldData.Keys) {
			if ( !newData.ContainsKey(tableKey) ) { 
				deletedKey.Add(tableKey);
			} else {
				hashtableVersionUpdate(oldData[tableKey], newData[tableKey]);
			}
		}
		
		foreach (string key in deletedKey) {
			oldData.Remove(key);
		}
	}
}
