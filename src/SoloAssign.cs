/*
 * Registers its object as the current UI of the named solo group when enabled. It then signals the
 * group's area callback with true, and signals false on disable if it is still the current UI.
 */
using UnityEngine;

public class SoloAssign : MonoBehaviour 
{
	public string soloName;
	
	void OnEnable()
	{
		SoloUIManager.PushUI(soloName, gameObject);
		if(!SoloUIManager.dict.ContainsKey(soloName))
		{
			return;
		}
		SoloUIManager soloInfo = SoloUIManager.dict[soloName];
		soloInfo.OnUIIsInArea.doAction(true);
	}
	
	void OnDisable()
	{
		if(!SoloUIManager.dict.ContainsKey(soloName))
		{
			return;
		}
		SoloUIManager soloInfo = SoloUIManager.dict[soloName];
		
		// Only signal false while this object is still current, because a newer UI pushed into the
		// same group may already have replaced it.
		if(soloInfo.currentUI == this.gameObject)
		{
			soloInfo.OnUIIsInArea.doAction(false);
		}
	}
}
