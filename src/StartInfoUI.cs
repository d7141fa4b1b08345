/*
 * Fills the qualifying stage start panel for the recent stage. It shows the mode title and image,
 * the match and in-match stage number, the target score and the clear reward amount.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartInfoUI : MonoBehaviour 
{
	public Text titleText;
	public Text stageNumText;
	public Text targetScoreText;
	public Text rewardNumText;
	public Image gameModeImage;
	
	public Sprite airgunGameSprite;
	public Sprite shotgunGameSprite;
	public Sprite airpistolGameSprite;
	
	void OnEnable()
	{
		if(!StartFlag.isStart || DataClass.Instance == null)
		{
			// Does nothing before the start flag is set or while DataClass has no instance.
			return;
		}
		
		UpdateUI();
	}
	
	void UpdateUI()
	{
		UserData userData = DataClass.Instance.userData;
		GameData gameData = DataClass.Instance.gameData;
		SeasonStatic 	seasonStatic = DataClass.Instance.gameData.currentSeasonStatic;
		
		// Both the in-match number and the match number are shown 1-based.
		int gameplayNum = userData.GetRecentStageNum() % DCConst.matchSize + 1;
		int matchNum = userData.GetRecentStageNum() / DCConst.matchSize + 1;
		
		// Uses the same numbering as the qualifying slots: step 3 shows 3 like step 2, and later
		// steps shift down by one; e.g. step 4 of the first match shows 1-4.
		if(gameplayNum > 3)
		{
			gameplayNum--;
		}
		
		stageNumText.text = string.Format("{0} {1}-{2}", Localization.Get("qualify"), matchNum, gameplayNum);
		// The target score is looked up in the current season static by the recent stage index.
		targetScoreText.text = string.Format("{0}  <size=60>{1}</size>", Localization.Get("targetScore"), 
			gameData.currentSeasonStatic.GetTargetScore(userData.GetRecentStageNum()));
		rewardNumText.text = seasonStatic.clearReward.amount.ToString();
		
		switch(userData.recentGameMode)
		{
		case DCGameMode.AirGun:
			titleText.text = Localization.Get("airgun");
			gameModeImage.sprite = airgunGameSprite;
			break;
		case DCGameMode.ShotGun:
			titleText.text = Localization.Get("skeetShotgun");
			gameModeImage.sprite = shotgunGameSprite;			
			break;
		case DCGameMode.AirPistol:
			titleText.text = Localization.Get("airPistol");
			gameModeImage.sprite = airpistolGameSprite;
			break;
		}
	}
}
