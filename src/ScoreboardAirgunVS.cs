/*
 * Keeps the two-player versus scoreboard current, listening for final score changes by player
 * index and for the shoot-off mode switch while enabled. UpdateModeUI stores the mode flag and
 * shows its mark. UpdateUI reads that flag to pick which marker row to show, so a mode change only
 * redraws markers at the player's next score event. OnEnable resets the mode, refreshes both
 * players, sets names and flags, and hides all shot markers.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreboardAirgunVS : MonoBehaviour
{
    /// <summary>
    /// Six regular markers per player come first (elements 0 to 5 for player 0, 6 to 11 for player
    /// 1), then two shoot-off markers per player (12 and 13, then 14 and 15).
    /// </summary>
    public GameObject[] shotCountObj;

    public Text playerNameText;
    public Image playerIconImage;
    public Image playerFlagImage;
    public Text vsNameText;
    public Image vsIconImage;
    public Image vsFlagImage;

    public Text[] scoreText;

    public GameObject shootOffModeMark;
    bool isShootOffMode;

    void OnEnable()
    {
        if (DataClass.Instance == null || !StartFlag.isStart)
        {
            return;
        }
        isShootOffMode = false;
        DataClass.Instance.gameData.OnScoreDataFinalChange.OnAction += UpdateUI;
        DataClass.Instance.gameData.OnShootOffModeChange.OnAction += UpdateModeUI;

        for (int i = 0; i < 2; i++)
        {
            UpdateUI(i);
        }

        playerNameText.text = DataClass.Instance.gameData.playerData.name;
        playerFlagImage.sprite = Resources.Load<Sprite>(string.Format("flag/tex-flag-{0}", SettingData.Instance.nationFlagCode));
        vsNameText.text = DataClass.Instance.gameData.vsPlayerData.name;
        vsFlagImage.sprite = Resources.Load<Sprite>(string.Format("flag/tex-flag-{0}", DataClass.Instance.gameData.vsPlayerData.flagCode));

        UpdateModeUI(false);

        ResetAllShotCount();
    }
    void OnDisable()
    {
        if (DataClass.Instance == null || !StartFlag.isStart)
        {
            return;
        }
        DataClass.Instance.gameData.OnScoreDataFinalChange.OnAction -= UpdateUI;
        DataClass.Instance.gameData.OnShootOffModeChange.OnAction -= UpdateModeUI;
    }


    void ResetAllShotCount()
    {
        for (int i = 0; i < shotCountObj.Length; i++)
        {
            shotCountObj[i].SetActive(false);
        }
    }

    void UpdateModeUI(bool isShootOffMode)
    {
        shootOffModeMark.SetActive(isShootOffMode);
        this.isShootOffMode = isShootOffMode;
    }
    void UpdateUI(int playerIndex)
    {
        GameData gameData = DataClass.Instance.gameData;
        scoreText[playerIndex].text = gameData.scoreboardList[playerIndex].GetTotalScore().ToString("0.0");
        // A negative shot count turns the score red.
        scoreText[playerIndex].color = gameData.scoreboardList[playerIndex].shotCount < 0 ? Color.red : Color.white;

        // In shoot-off mode the player's regular row is hidden and shot i lights element 12 + i +
        // playerIndex * 2; for player 1, shot 1 is element 15.
        if (isShootOffMode)
        {
            for (int i = 0; i < 6; i++)
            {
                shotCountObj[i + playerIndex * 6].SetActive(false);
            }
            for (int i = 0; i < 2; i++)
            {
                shotCountObj[12 + i + playerIndex * 2].SetActive(i < gameData.scoreboardList[playerIndex].shotCount);
                shotCountObj[12 + i + playerIndex * 2].GetComponent<Image>().color = gameData.scoreboardList[playerIndex].IsPerfectShot(i) ? Color.yellow : Color.white;
            }
        }
        else
        {
            // Otherwise the shoot-off pair is hidden and up to six regular markers light, shot i
            // at element i + playerIndex * 6.
            for (int i = 0; i < 2; i++)
            {
                shotCountObj[12 + i + playerIndex * 2].SetActive(false);
            }
            for (int i = 0; i < 6; i++)
            {
                shotCountObj[i + playerIndex * 6].SetActive(i < gameData.scoreboardList[playerIndex].shotCount);
                shotCountObj[i + playerIndex * 6].GetComponent<Image>().color = gameData.scoreboardList[playerIndex].IsPerfectShot(i) ? Color.yellow : Color.white;
            }
        }


    }
}
