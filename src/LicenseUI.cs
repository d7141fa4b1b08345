/*
 * Shows the player's current license as a sprite and a number, refreshed through the
 * license-change event while enabled, and opens the shop on its license tab.
 */
using UnityEngine;
using UnityEngine.UI;

public class LicenseUI : MonoBehaviour {

	public Image licenseImage;
	public Text licenseText;

	void OnEnable(){
		if(!StartFlag.isStart) return;
		DataClass.Instance.userData.OnLicenseChange.OnAction += UpdateLicense;
		UpdateLicense(DataClass.Instance.userData.License);
	}

	void OnDisable(){
		if(!StartFlag.isStart) return;
		DataClass.Instance.userData.OnLicenseChange.OnAction -= UpdateLicense;
	}

	void UpdateLicense(int num){
		if(licenseImage != null){
			// A zero-based num of 3 loads sprite license-03 and shows the text 4.
			licenseImage.sprite = SpriteProvider.Instance.GetSprite("license-" + num.ToString("00"));
			licenseImage.SetNativeSize();
		}

		if(licenseText != null){
			licenseText.text = (num + 1).ToString();
		}
	}

	public void ButtonAct_GetLicense(){
		GameObject shopObject = GameObjectProvider.Instance.GetObject("shop");
		if(shopObject == null){
			return;
		}
		ShopUI shopUI = shopObject.GetComponent<ShopUI>();

		// Outside the shop state, the tab is preset and the state machine moves to the shop;
		// inside it, the tab switches directly.
		if(GameControl.Instance.fsm.ActiveStateName != "shop"){
			shopUI.currentItemType = DCItemType.License;

			GameControl.Instance.fsm.SendEvent("SHOP");
		}else{
			shopUI.TabSelect_License();
		}
	}
}
