/*
 * Each time it is enabled, shows the Japanese icon when the language is "japanese" and the global
 * icon otherwise.
 */
using UnityEngine;

public class OtherGamesUI : MonoBehaviour {

	public GameObject htowerGlobalIconObj;
	public GameObject htowerJpnIconObj;

	public OtherGamesUI() {
	}
	
	void OnEnable() {
		if (SettingData.Instance.language == "japanese") {
			htowerGlobalIconObj.SetActive(false);
			htowerJpnIconObj.SetActive(true);
		} else {
			htowerGlobalIconObj.SetActive(true);
			htowerJpnIconObj.SetActive(false);
		}
	}
}
