/*
 * Highlights the language entry that matches the saved setting, lets a button switch the language
 * and refresh any OptionUI, and saves the setting when hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanSelectUI : MonoBehaviour {

	public LanEntity[] lanEntity;
	
	[System.Serializable]
	public class LanEntity{
		public string id;
		public Image bgImage;
	}

	void OnEnable () {
		UpdateUI();
	}

	void UpdateUI(){
		for(int i = 0;i < lanEntity.Length; i++){
			if(lanEntity[i].id == SettingData.Instance.language){
				lanEntity[i].bgImage.color = Color.white;
			}else{
				// Unselected entries are drawn at 30% opacity, and the selected one at full white.
				lanEntity[i].bgImage.color = new Color(1f, 1f, 1f, 0.3f);
			}
		}

		OptionUI optionUI = FindObjectOfType<OptionUI>();
		if(optionUI != null){
			optionUI.gameObject.SendMessage("UpdateUI");
		}
	}

	public void ButtonAct_Select(string code){
		SettingData.Instance.language = code;
		Localization.language = SettingData.Instance.language;
		UpdateUI();
	}
	
	void OnDisable(){
		// Nothing is saved if the settings object no longer exists.
		if(SettingData.Instance == null){
			return;
		}
		SettingData.Instance.SaveSetting();
	}
}
