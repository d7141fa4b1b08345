/*
 * Holds serialized sound, music and control settings, exposed through Instance, which the most
 * recently awakened component overwrites.
 */
using UnityEngine;

public class DCSetting : MonoBehaviour {
	public DCSettingData data;
	public static DCSetting Instance;
	void Awake(){
		Instance =this;
	}
}
[System.Serializable]
public class DCSettingData{
	public bool enableSound;
	public bool enableMusic;
	public float soundVolume;
	public float musicVolume;
	public DCControlType controlType;
	
}
