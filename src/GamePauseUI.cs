/*
 * When the object is enabled after StartFlag.isStart is set and DataClass exists, the pause info
 * tab shows index 3 for a vs game and otherwise the stage type.
 */
using UnityEngine;

public class GamePauseUI : MonoBehaviour
{
	public DCTab pauseInfoTab;

	private void OnEnable()
	{
		if (!StartFlag.isStart || DataClass.Instance == null)
		{
			return;
		}
		this.UpdateUI();
	}

	private void UpdateUI()
	{
		if (DataClass.Instance.gameData.gameType == GameData.GameType.vsGame)
		{
			this.pauseInfoTab.TabSelect(3);
		}
		else
		{
			this.pauseInfoTab.TabSelect(DataClass.Instance.GetStageType());
		}
	}
}
