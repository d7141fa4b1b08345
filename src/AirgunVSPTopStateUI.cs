using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Versus HUD ("airgunTopStateVS"): the player's last shot and total.
/// </summary>
public class AirgunVSPTopStateUI : MonoBehaviour
{
	public Text lastScoreText;
	public Text totalScoreText;

	public void UpdateUI()
	{
		GameData gameData = DataClass.Instance.gameData;
		lastScoreText.text = gameData.lastPlayerScore.ToString("0.0");
		totalScoreText.text = gameData.scoreboardList[0].GetTotalScore().ToString("0.0");
	}
}
