/*
 * Ties named objects to this object's active state: enabling starts up each name in linkedObj
 * through GameObjectProvider, and disabling quits each. Nothing happens without a provider
 * instance.
 */
using UnityEngine;

public class DCToggleLink : MonoBehaviour {
	public string[] linkedObj;
	void OnEnable()
	{
		if (GameObjectProvider.Instance == null) {return;}
		for (int i=0;i<linkedObj.Length;i++)
		{
			GameObjectProvider.Instance.StartupObject(linkedObj[i]);
		}	
	}
	void OnDisable()
	{	
		if (GameObjectProvider.Instance == null) {return;}
		for (int i=0;i<linkedObj.Length;i++)
		{
			GameObjectProvider.Instance.QuitObject(linkedObj[i]);
		}
	}
}
