/*
 * Draws the qualifying stage result when enabled, once the start flag is set and the data
 * singleton exists. The total score is compared with the season's target for the recent stage to
 * pick a clear or failed outcome. Each outcome has its own interstitial ad type, sound, firework
 * state, reward and text. The screen also shows the score against the target, the new-record mark,
 * and a next button when the next stage exists and is playable. It also shows the summed score of
 * all seasons in the selected mode.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ResultUI : MonoBehaviour
{
    public Text stageNumText;
    public Text scoreResultText;
    public Text resultText;
    public GameObject newRecordMarkObj;
    public Text rewardText;
    public Text totalScoreText;
    public GameObject nextBtnObj;
    public GameObject ptcFireWork;

    void OnEnable()
    {

        if ((!StartFlag.isStart) || (DataClass.Instance == null))
        {
            return;
        }

        UpdateUI();
    }
    void UpdateUI()
    {
        GameData gameData = DataClass.Instance.gameData;

        UserData user = DataClass.Instance.userData;
        List<StageData> currentSeasonStageList = user.GetSeasonData()[user.GetRecentSeasonNum()].stageList;
        SeasonStatic currentSeasonStatic = SeasonStatic.GetSeasonStatic(user.recentGameMode, user.GetRecentSeasonNum());
        // The shown stage number is the position inside the match plus one, minus one from
        // position four on. Remainders 2 and 3 both show 3, and remainder 4 shows 4.
        int currentStageNum = user.GetRecentStageNum() % DCConst.matchSize + 1;
        if (currentStageNum > 3)
        {
            currentStageNum -= 1;
        }
        stageNumText.text = currentStageNum.ToString();

        float totalScore = gameData.GetTotalScore();

        // Meeting the target exactly counts as a clear.
        if (totalScore >= currentSeasonStatic.GetTargetScore(user.GetRecentStageNum()))
        {
            SDK.ShowAD(ADType.SS2S_Interstitial);
            DCUtility.soundPopAtOrigin("win2", false);

            ptcFireWork.SetActive(true);

            rewardText.text = currentSeasonStatic.clearReward.amount.ToString();
            resultText.text = Localization.Get("qualifyClear");
        }
        else
        {
            SDK.ShowAD(ADType.Admost_Interstitial);
            DCUtility.soundPopAtOrigin("failed", false);

            ptcFireWork.SetActive(false);

            rewardText.text = "0";
            resultText.text = Localization.Get("qualifyFailed");
        }

        scoreResultText.text = string.Format("{0}<size=72><color=yellow>/{1}</color></size>", totalScore, currentSeasonStatic.GetTargetScore(user.GetRecentStageNum()));

        newRecordMarkObj.SetActive(gameData.lastGameBreakRecord);


        // The count check guards the index of the following stage before its playable flag is
        // read.
        bool hasNextBtn = (currentSeasonStageList.Count > user.GetRecentStageNum() + 1) && (currentSeasonStageList[user.GetRecentStageNum() + 1].isPlayable);
        nextBtnObj.SetActive(hasNextBtn);

        List<SeasonData> seasonData = DataClass.Instance.userData.GetSeasonData(gameData.selectedGameMode);
        totalScoreText.text = SeasonData.GetTotalScore(seasonData).ToString();
    }
    #region button action events
    public void ButtonAct_leaderboard()
    {
        Social.ShowLeaderboardUI();
    }
    #endregion
    #region event listeners
    public void BackEvent()
    {
        GameControl.Instance.fsm.SendEvent("EXIT_GAME");
    }
    #endregion

}
