/*
 * Settings popup for effect sound, music and aim sensitivity. On enable it shows the marks, the
 * language name and the slider from SettingData. The buttons toggle each volume between 0 and 1,
 * and the slider writes sensitivity straight into SettingData. Effect changes are announced
 * through OnSettingChange, music volume goes to MusicManager, and everything is saved when the
 * popup is disabled.
 */
using UnityEngine;
using UnityEngine.UI;


public class OptionUI : DCAnimateClose {
	
	public Text		langaugeNameText;
	public Text		sensitiveText;
	
	public GameObject		soundStateMark;
	public GameObject		musicStateMark;

	public Slider			sensitiveSlider;

	// Called when attached
	void OnEnable() {
		if (SettingData.Instance == null) {
			return;
		}
		
		UpdateUI();
		
		sensitiveSlider.value = SettingData.Instance.sensitive;
		// Called directly so the setting and the label are written even when assigning the slider
		// raised no change event.
		OnSensitiveChange();
	}
	
	// Called when removed
	void OnDisable() {
		if (SettingData.Instance == null) {
			return;
		}
		
		SettingData.Instance.SaveSetting();
	}
	
	//
	// User Method
	//
	
	private void UpdateUI() {
		if (soundStateMark != null) {
			soundStateMark.SetActive(SettingData.Instance.effectVolume > 0);
		}
		
		if (musicStateMark != null) {
			musicStateMark.SetActive(SettingData.Instance.musicVolume > 0);
		}
		
		if (langaugeNameText != null) {
			langaugeNameText.text = Localization.Get(SettingData.Instance.language);
		}
	}
	
	public void ButtonAct_Effect() {
		if (SettingData.Instance.effectVolume > 0) {
			SettingData.Instance.effectVolume = 0;
		} else {
			SettingData.Instance.effectVolume = 1;
		}

		UpdateUI();
		SettingData.Instance.OnSettingChange.doAction("effect");
	}

	private void OnLocalize() {
		OnSensitiveChange();
	}

	public void OnSensitiveChange() {
		SettingData.Instance.sensitive = sensitiveSlider.value;
		// Example: a sensitivity of 2 shows the localized word followed by a yellow "(2.0)".
		sensitiveText.text = string.Format ("{0} <color=yellow>({1:0.0})</color>", 
		                                    Localization.Get("sensitive"), 
		                                    SettingData.Instance.sensitive);
	}
	
	public void ButtonAct_Music() {
		if (SettingData.Instance.musicVolume > 0) {
			SettingData.Instance.musicVolume = 0;
		} else {
			SettingData.Instance.musicVolume = 1;
		}
		
		MusicManager.setVolume((SettingData.Instance.musicVolume==0)? 0 : 1, 0);
		
		UpdateUI();
	}
}
