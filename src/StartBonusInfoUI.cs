/*
 * Fills the bonus stage start panel with the recent mode's title, the reward for the current
 * stage's try count, and the default heart count.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartBonusInfoUI : MonoBehaviour 
{
	public Text titleText;
	public Text lifeText;
	public Text rewardText;
	
	void OnEnable()
	{
		// Does nothing before the start flag is set or while DataClass has no instance.
		if(!StartFlag.isStart || DataClass.Instance == null)
		{
			return;
		}
		
		UpdateUI();
	}
	
	void UpdateUI()
	{
		switch(DataClass.Instance.userData.recentGameMode)
		{
		case DCGameMode.AirGun:
			titleText.text = Localization.Get("airgun2");
			break;
		case DCGameMode.ShotGun:
			titleText.text = Localization.Get("skeetShotgun");
			break;
		case DCGameMode.AirPistol:
			titleText.text = Localization.Get("airPistol2");
			break;
		}
		
		// The reward shown depends only on the tryNum of the current stage data.
		rewardText.text = AppData.Instance.GetRewardForBonusStage(DataClass.Instance.gameData.currentStageData.tryNum).ToString();
		lifeText.text = DCConst.bonusGameDefaultHeart.ToString();
	}
}
