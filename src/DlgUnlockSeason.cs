using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The "dlg-unlockSeason" prefab: shows the season to unlock with its showcase picture and unlock
/// cost. Button 0 confirms; a press hands its index to onSelect and closes the dialog. Empty labels
/// keep the prefab's own.
/// </summary>
public class DlgUnlockSeason : DlgButtonUI {

	public Image seasonImage;
	public Text seasonNumText;
	public DCCostControl costControl;
	public Text[] buttonTexts;

	public void Init(DCGameMode gameMode, int seasonNum, System.Action<int> onSelect, string button0, string button1) {
		Init(onSelect);
		SeasonStatic season = SeasonStatic.GetSeasonStatic(gameMode, seasonNum);
		seasonImage.sprite = DCResourceProvider.Load<Sprite>(season.showcaseSpriteName);
		seasonNumText.text = (seasonNum + 1).ToString();
		costControl.Cost = season.unlockCost;

		string[] labels = { button0, button1 };
		for (int i = 0; i < buttons.Length; i++) {
			if (!string.IsNullOrEmpty(labels[i]))
				buttonTexts[i].text = labels[i];
		}
	}
}
