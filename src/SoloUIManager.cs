/*
 * Keeps one current UI object per named group in a static dictionary that all managers share,
 * keyed by each manager's GameObject name. PushUI closes the group's previous UI through the
 * object provider before recording the new one, so only one object per group stays open. A manager
 * must be enabled before PushUI can find its group.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoloUIManager : MonoBehaviour 
{
	public static Dictionary<string, SoloUIManager> dict;
	
	[HideInNormalInspector]
	public GameObject currentUI;
	
	public DCAction<bool> OnUIIsInArea;
	
	void OnEnable()
	{
		if(dict == null)
		{
			dict = new Dictionary<string, SoloUIManager>();
		}
		
		// The key is the GameObject name, so a later manager with the same name overwrites the
		// earlier entry.
		dict[gameObject.name] = this;
	}
	
	public static void PushUI(string soloName, GameObject uiObject)
	{
		if(dict == null)
		{
			dict = new Dictionary<string, SoloUIManager>();
		}
		
		if(!dict.ContainsKey(soloName))
		{
			return;
		}
		
		SoloUIManager soloInfo = dict[soloName];
		
		// Pushing the object that is already current does nothing, so it is not closed.
		if(soloInfo.currentUI != null && soloInfo.currentUI == uiObject)
		{
			return;
		}
		
		DCAnimateClose currentClose = null;
		if(soloInfo.currentUI != null)
		{
			currentClose = soloInfo.currentUI.GetComponent<DCAnimateClose>();
		}
		
		if(soloInfo.currentUI != null && soloInfo.currentUI.activeSelf)
		{
			// Skips closing when the old UI has a close component that is already quitting or
			// killing it.
			if(currentClose == null || (currentClose.isQuit == false && currentClose.isKill == false))
			{
				// Objects tagged UIInstance are killed and any other object is quit.
				if(soloInfo.currentUI.tag == "UIInstance")
				{
					GameObjectProvider.Instance.KillObject(soloInfo.currentUI);
				}
				else
				{
					GameObjectProvider.Instance.QuitObject(soloInfo.currentUI);
				}
			}
		}
		
		soloInfo.currentUI = uiObject;
	}
}
