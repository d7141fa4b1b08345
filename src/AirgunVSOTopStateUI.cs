using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Versus HUD ("airgunTopStateVS-rival"): the rival's last shot and total.
/// </summary>
public class AirgunVSOTopStateUI : MonoBehaviour
{
	public Text lastScoreText;
	public Text totalScoreText;

	public void UpdateScore(float score)
	{
		lastScoreText.text = score.ToString("0.0");
		totalScoreText.text = DataClass.Instance.gameData.scoreboardList[1].GetTotalScore().ToString("0.0");
	}
}
