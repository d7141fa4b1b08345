/*
 * Pages through the matches of the selected season for one game mode, opening at the match that
 * holds the user's focus stage. Each page re-initialises every slot with consecutive stage indices
 * for the current match. Prev and next move one match within 0 to 9, and localisation changes
 * redraw the page.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class StageSelectUI : MonoBehaviour 
{
	public DCGameMode gameMode;
	public StageSlotUI[] stageSlot;
	public Text matchNumText;
	public Button prevButton;
	public Button nextButton;
	
	private List<StageData> currentStageList;
	private int currentMatchNum;
	
	void OnEnable()
	{
		// Skips setup until the start flag is set.
		if(!StartFlag.isStart)
		{
			return;
		}
		
		UserData userData = DataClass.Instance.userData;
		GameData gameData = DataClass.Instance.gameData;
		currentStageList = userData.GetSeasonData(gameMode)[gameData.selectedSeason].stageList;
		int focusStage = userData.GetFocusStage(gameMode, gameData.selectedSeason);
		// If matchSize were 5, focus stage 12 would open match 2, labelled 3.
		currentMatchNum = focusStage / DCConst.matchSize;
		
		UpdateUI();
	}
	
	void OnLocalize()
	{
		UpdateUI();
	}
	
	void UpdateUI()
	{
		UserData userData = DataClass.Instance.userData;
		GameData gameData = DataClass.Instance.gameData;
		
		prevButton.interactable = !(currentMatchNum <= 0);
		// Match 9 is the last page.
		nextButton.interactable = !(currentMatchNum >= 9);
		matchNumText.text = string.Format("{0} {1}", Localization.Get("stage"), currentMatchNum + 1);
		
		int firstIndex = currentMatchNum * DCConst.matchSize;
		
		for(int i=0; i<stageSlot.Length; i++)
		{
			// Slot i shows stage firstIndex + i.
			stageSlot[i].Init(gameMode, i+ firstIndex);
		}
	}
	
	public void ButtonAct_Next()
	{
		currentMatchNum = Mathf.Clamp(currentMatchNum + 1, 0, 9);
		UpdateUI();
	}
	
	public void ButtonAct_Prev()
	{
		if(currentMatchNum < 0)
		{
			return;
		}
		currentMatchNum = currentMatchNum - 1;
		UpdateUI();
	}
}
