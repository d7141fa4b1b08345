/*
 * Shows a match's final-round slot. It stays locked until the match's stages hold enough stars in
 * total. On select, it shows a not-enough-stars dialogue instead of entering a locked final.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageFinalSlotUI : StageSlotUI 
{
	public DCTab infoTab;
	public Text starGatherText;
	public Image buttonImage;
	public DCTab medalTab;
	
	public override void UpdateUI()
	{
		UserData userData = DataClass.Instance.userData;
		GameData gameData = DataClass.Instance.gameData;
		
		var stageList = userData.GetSeasonData(gameMode)[gameData.selectedSeason].stageList;
		// The star limit and the star total both use the same match index, stageNum / matchSize.
		var finalStarLimit = SeasonStatic.GetSeasonStatic(gameMode, gameData.selectedSeason).finalStarLimit[stageNum / DCConst.matchSize];
		var starAmount = StageData.GetTotalStarInMatch(stageList, stageNum / DCConst.matchSize);
		
		// Draws the locked view when the stage is missing, not playable, or below the match's star
		// limit.
		if(stageData == null || stageData.isPlayable == false || starAmount < finalStarLimit)
		{
			buttonImage.color = new Color(0.6f, 0.6f, 0.6f, 1);
			infoTab.TabSelect(0);
			// E.g. 7 stars against a limit of 12 shows 7 followed by a smaller /12.
			starGatherText.text = string.Format("{0}<size=36>/{1}</size>", starAmount, finalStarLimit);
		}
		else
		{
			buttonImage.color = new Color(0.25f, 0.32f, 0.7f, 1);
			// finalRank selects the medal tab.
			medalTab.TabSelect(stageData.finalRank);
			infoTab.TabSelect(1);
		}
	}
	
	public override void ButtonAct_Select()
	{
		UserData userData = DataClass.Instance.userData;
		GameData gameData = DataClass.Instance.gameData;
		
		var stageList = userData.GetSeasonData(gameMode)[gameData.selectedSeason].stageList;
		
		// If the preceding stage is playable but this final is not, show the dialogue and stop;
		// any other case goes to the base select, which ignores locked stages itself.
		if(stageList.Count > (stageNum - 1) && stageList[stageNum - 1].isPlayable)
		{
			if(stageData == null || stageData.isPlayable == false)
			{
				Dialogue dlg = PrefabProvider.Instance.InstancePrefab("dlg", null, "UIAnchor").GetComponent<Dialogue>();
				dlg.Init("", SpriteProvider.Instance.GetSprite("star-big"), 
				         Localization.Get("notEnoughStar"), "yes", "");
				return;
			}
		}
		base.ButtonAct_Select();
	}
}
