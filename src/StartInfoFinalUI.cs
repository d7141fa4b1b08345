/*
 * Fills the final round start panel from the current season and stage. It shows the mode title,
 * the final round number, the per-rank rewards and medal scores, and whether the first gold reward
 * tab applies.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartInfoFinalUI : MonoBehaviour 
{
	public Text titleText;
	public Text stageNumText;
	public DCTab goldRewardTab;
	public DCCostControl[] rewardCost;
	public DCCostControl firstGoldRewardCost;	
	public Text[] medalScoreText;
	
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
		AppData appData = AppData.Instance;
		StageData stageData = DataClass.Instance.gameData.currentStageData;
		UserData userData = DataClass.Instance.userData;
		SeasonStatic seasonStatic = DataClass.Instance.gameData.currentSeasonStatic;
		
		switch(userData.recentGameMode)
		{
		case DCGameMode.AirGun:
			titleText.text = Localization.Get("airgun");
			break;
		case DCGameMode.ShotGun:
			titleText.text = Localization.Get("skeetShotgun");
			break;
		case DCGameMode.AirPistol:
			titleText.text = Localization.Get("airPistol");
			break;
		}
		
		// The round number is the match index plus one; e.g. if matchSize were 5, recent stage 14
		// would show round 3.
		stageNumText.text = string.Format("{0} {1}", Localization.Get("finalRound"), userData.GetRecentStageNum() / DCConst.matchSize + 1);
		
		for(int i=0; i<rewardCost.Length; i++)
		{
			// Reward slot i reads finalRankReward[i], so the season array needs at least as many
			// entries as there are slots.
			rewardCost[i].Cost = seasonStatic.finalRankReward[i];
		}
		
		for(int i=0; i<medalScoreText.Length; i++)
		{
			// Medal score text i reads medalScore[i] from AppData in the same way.
			medalScoreText[i].text = string.Format("{0} <size=42>+{1}</size>", Localization.Get("medalScore"), AppData.Instance.medalScore[i]);
		}
		
		firstGoldRewardCost.Cost = seasonStatic.firstGoldReward;
		// Uses tab 0 while finalRank is below 3 and tab 1 at 3 or above.
		goldRewardTab.TabSelect(stageData.finalRank < 3 ? 0 : 1);
	}
}
