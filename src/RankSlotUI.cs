/*
 * Shows one scoreboard entry's name and total score to one decimal, on a player or rival
 * background color.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankSlotUI : MonoBehaviour {
	
	public Text nameText;
	public Color playerBgColor;
	public Color rivalBgColor;
	public Text scoreText;
	public GameObject slotBG;
	
	int playerIndex;
	bool isPlayerSlot;
	
	public void Init(int index, bool isPlayerSlot=false){
		playerIndex = index;
		this.isPlayerSlot = isPlayerSlot;
		UpdateUI();
	}
	
	void UpdateUI(){
		GameData gameData = DataClass.Instance.gameData;
		nameText.text = gameData.scoreboardList[playerIndex].playerName;
		scoreText.text = gameData.scoreboardList[playerIndex].GetTotalScore().ToString("0.0");
		slotBG.GetComponent<Image>().color = isPlayerSlot?playerBgColor:rivalBgColor;
		// A negative shot count turns the score red; zero or more stays white.
		scoreText.color = gameData.scoreboardList[playerIndex].shotCount >= 0 ? Color.white : Color.red;
	}
}
