/*
 * Keeps the six-player final scoreboard current. On enable it subscribes UpdateUI to the final
 * score event, which passes a player index, then refreshes every player and fills in names from
 * the scoreboard list.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreboardAirgunFinal : MonoBehaviour
{
    public GameObject[] shotCountObj;
    public Text[] nameText;
    public Text[] scoreText;

    void OnEnable()
    {
        if (DataClass.Instance == null || !StartFlag.isStart)
        {
            return;
        }

        DataClass.Instance.gameData.OnScoreDataFinalChange.OnAction += UpdateUI;


        // Six players are drawn, so scoreText and the scoreboard list need at least six entries
        // and shotCountObj at least twelve.
        for( int i=0;i<6; i++)
        {
            UpdateUI(i);
        }

        for(int i =0; i < nameText.Length; i++)
        {
            nameText[i].text = DataClass.Instance.gameData.scoreboardList[i].playerName;
        }

        // Runs after the refresh loop, so every shot marker starts hidden until the next score
        // event.
        ResetAllShotCount();
    }
    void OnDisable()
    {
        if (DataClass.Instance == null || !StartFlag.isStart)
        {
            return;
        }
        DataClass.Instance.gameData.OnScoreDataFinalChange.OnAction -= UpdateUI;

    }
    void ResetAllShotCount()
    {
        for(int i=0; i < shotCountObj.Length; i++)
        {
            shotCountObj[i].SetActive(false);
        }
    }

    void UpdateUI(int playerIndex)
    {
        GameData gameData = DataClass.Instance.gameData;
        scoreText[playerIndex].text = gameData.scoreboardList[playerIndex].GetTotalScore().ToString("0.0");
        // A negative shot count turns the score red.
        scoreText[playerIndex].color = gameData.scoreboardList[playerIndex].shotCount < 0 ? Color.red : Color.white;

        for ( int i = 0; i < 2; i++)
        {
            // Two markers per player: shot i of player p is element i + p * 2.
            shotCountObj[i + playerIndex * 2].SetActive(i < gameData.scoreboardList[playerIndex].shotCount);
            shotCountObj[i + playerIndex * 2].GetComponent<Image>().color = gameData.scoreboardList[playerIndex].IsPerfectShot(i) ? Color.yellow : Color.white;
        }
    }
}
