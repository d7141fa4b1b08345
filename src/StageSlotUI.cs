/*
 * Base class for stage buttons. Init binds a mode and stage index to the saved stage in the
 * selected season, or to null when the index is past the list, then calls the overridable
 * UpdateUI. Selecting a playable stage records it as the recent mode, season and stage, sets the
 * current stage, and sends SELECT_STAGE to the game state machine.
 */
using UnityEngine;

public class StageSlotUI : MonoBehaviour 
{
	protected DCGameMode gameMode;
	protected int stageNum;
	protected StageData stageData;
	
	public void Init(DCGameMode gameMode, int stageNum)
	{
		UserData userData = DataClass.Instance.userData;
		GameData gameData = DataClass.Instance.gameData;
		
		this.gameMode = gameMode;
		this.stageNum = stageNum;		
		var stageList = userData.GetSeasonData(gameMode)[gameData.selectedSeason].stageList;
		
		// A null list or an index past its end leaves stageData null, and the subclasses draw that
		// case as locked.
		if(stageList == null || stageNum >= stageList.Count)
		{
			stageData = null;
		}
		else
		{
			stageData = stageList[stageNum];
		}
		
		UpdateUI();
	}
	
	public virtual void UpdateUI()
	{
		
	}
	
	public virtual void ButtonAct_Select()
	{
		// Missing or locked stages ignore the selection.
		if(stageData == null || stageData.isPlayable == false)
		{
			return;
		}
		
		UserData userData = DataClass.Instance.userData;
		GameData gameData = DataClass.Instance.gameData;
		
		// Stores the choice before SetCurrentStage is called and the state event is sent.
		userData.recentGameMode = gameMode;
		userData.SetRecentSeasonNum(gameMode, gameData.selectedSeason);
		userData.SetRecentStageNum(gameMode, stageNum);
		DataClass.Instance.SetCurrentStage();
		
		GameControl.Instance.fsm.SendEvent("SELECT_STAGE");
	}
}
