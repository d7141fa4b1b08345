/*
 * Shows the player's per-shot scores and the total against the stage target during a qualifying
 * game. UpdateUI is subscribed to the score change event while enabled and removed when disabled.
 * Both steps are skipped before the start flag is set or without the data singleton. Mission
 * markers are cleared on enable and set one at a time by SetMarkMissionSpec.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreboardAirgun : MonoBehaviour
{
    public Text[] scoreText;
    public Text totalScoreText;
    public DCSelect currentShotSelect;


    public GameObject[] missionSpecScoreMarker;

    private SeasonStatic seasonData;

    void OnEnable()
    {
        if ((!StartFlag.isStart) || (DataClass.Instance == null))
        {
            return;
        }

        DataClass.Instance.gameData.OnScoreDataChange.OnAction += UpdateUI;
        for(int i =0; i < missionSpecScoreMarker.Length; i++)
        {
            missionSpecScoreMarker[i].SetActive(false);
        }
        UpdateUI();
    }

    void OnDisable()
    {

        if ((!StartFlag.isStart) || (DataClass.Instance == null))
        {
            return;
        }

        DataClass.Instance.gameData.OnScoreDataChange.OnAction -= UpdateUI;
    }

    public void SetMarkMissionSpec(int num)
    {
        if(missionSpecScoreMarker == null)
        {
            return;
        }
        // Out-of-range indexes are ignored.
        if(num <0 || num >= missionSpecScoreMarker.Length)
        {
            return;
        }

        missionSpecScoreMarker[num].SetActive(true);
    }

    void UpdateUI()
    {
        GameData gameData = DataClass.Instance.gameData;
        float totalScore = gameData.GetTotalScore();
        for (int i = 0; i < scoreText.Length; i++)
        {
            // Only slots for shots already taken are shown, using scoreboard entry 0; perfect
            // shots are yellow.
            if (i < gameData.currentShotCount)
            {
                scoreText[i].gameObject.SetActive(true);
                scoreText[i].text = gameData.scoreboardList[0].GetProperScore(i).ToString("0");
                scoreText[i].color = gameData.scoreboardList[0].IsPerfectShot(i) ? Color.yellow : Color.white;
            }
            else
            {
                scoreText[i].gameObject.SetActive(false);
            }
        }
        currentShotSelect.Select(gameData.currentShotCount, false);


        totalScoreText.text = string.Format("{0}<color=yellow><size=30>/{1}</size></color>", totalScore, gameData.currentSeasonStatic.GetTargetScore(DataClass.Instance.userData.GetRecentStageNum()));

    }
}
