/*
 * Shows the current game type on typeTab whenever it is enabled, with index 1 for vs and 0
 * otherwise, and switches between single and vs when the select button is pressed.
 */
using UnityEngine;

public class GameTypeSelectUI : MonoBehaviour
{
	public DCTab typeTab;

	private void OnEnable()
	{
		if (DataClass.Instance == null || !StartFlag.isStart)
		{
			return;
		}
		this.UpdateUI();
	}

	private void UpdateUI()
	{
		GameData gameData = DataClass.Instance.gameData;
		if (gameData.gameType == GameData.GameType.vsGame)
		{
			this.typeTab.TabSelect(1);
		}
		else
		{
			this.typeTab.TabSelect(0);
		}
	}

	/// <summary>
	/// Leaving vs is refused while isVSPlay is true. Switching to single sends an FSM event only
	/// for AirGun, ShotGun or AirPistol, and saves user data only when ResotoreBoostCost returns
	/// true. Switching to vs always clears isVSPlay and sends "VS".
	/// </summary>
	public void ButtonAct_Select()
	{
		GameData gameData = DataClass.Instance.gameData;
		if (gameData.gameType == GameData.GameType.vsGame)
		{
			if (!gameData.isVSPlay)
			{
				gameData.gameType = GameData.GameType.singleGame;
				this.UpdateUI();
				if (gameData.selectedGameMode == DCGameMode.AirGun)
				{
					GameControl.Instance.fsm.SendEvent("AIRGUN");
				}
				else if (gameData.selectedGameMode == DCGameMode.ShotGun)
				{
					GameControl.Instance.fsm.SendEvent("SHOTGUN");
				}
				else if (gameData.selectedGameMode == DCGameMode.AirPistol)
				{
					GameControl.Instance.fsm.SendEvent("AIRPISTOL");
				}
				if (DataClass.Instance.ResotoreBoostCost())
				{
					DataClass.Instance.SaveUserData();
				}
			}
		}
		else
		{
			gameData.isVSPlay = false;
			gameData.gameType = GameData.GameType.vsGame;
			this.UpdateUI();
			GameControl.Instance.fsm.SendEvent("VS");
		}
	}
}
