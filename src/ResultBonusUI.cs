/*
 * Fills in the bonus-stage result screen each time it is enabled, once the start flag is set and
 * the data singleton exists. UpdateUI reads the current game and user data. It shows the score,
 * the reward, a win or fail sound with fireworks, the new-record mark, and either a next button or
 * a cannot-continue button with a star tally. The cannot-continue button opens a dialogue, and the
 * back event sends EXIT_GAME to the game control state machine.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ResultBonusUI : MonoBehaviour
{
    public Text scoreText;
    public Text rewardText;
    public GameObject newRecordMarkObj;
    public GameObject nextBtnObj;
    public GameObject cantContineBtnObj;
    public Text starGatherText;
    public GameObject ptcFirework;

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
        UserData userData = DataClass.Instance.userData;
        GameData gameData = DataClass.Instance.gameData;
        List<StageData> stageList = gameData.currentSeasonData.stageList;

        float totalScore = gameData.GetTotalScore();

        scoreText.text = string.Format("x{0}", totalScore);
        // The reward is the total score multiplied by the bonus rate for the current stage's try
        // count, so a score of 0 gives a reward of 0.
        rewardText.text = ((totalScore + 0f) * AppData.Instance.GetRewardForBonusStage(DataClass.Instance.gameData.currentStageData.tryNum)).ToString();
        DCUtility.soundPopAtOrigin(totalScore > 0f ? "win2" : "failed", false);
        ptcFirework.SetActive((totalScore > 0f));

        // The count check runs first so the stage after the recent one is read only when it
        // exists; the next button also needs that stage to be playable.
        bool hasNextBtn = (stageList.Count > userData.GetRecentStageNum() + 1) && (stageList[userData.GetRecentStageNum() + 1].isPlayable);
        nextBtnObj.SetActive(hasNextBtn);
        cantContineBtnObj.SetActive(!hasNextBtn);
        if (!hasNextBtn)
        {
            // With no next stage, the star tally appears only when the following stage index
            // leaves remainder 9 of matchSize. It shows the stars gathered in that match against
            // the season's final star limit, both indexed by the following stage divided by
            // matchSize.
            if ((userData.GetRecentStageNum() + 1) % DCConst.matchSize == 9)
            {
                int requiredStar = SeasonStatic.GetSeasonStatic(gameData.selectedGameMode, gameData.selectedSeason).finalStarLimit[(userData.GetRecentStageNum() + 1) / DCConst.matchSize];

                int totalStar = StageData.GetTotalStarInMatch(gameData.currentSeasonData.stageList, (userData.GetRecentStageNum() + 1) / DCConst.matchSize);
                starGatherText.text = string.Format("{0}<size=36>/{1}</size>", totalStar, requiredStar);
            }
        }

        newRecordMarkObj.SetActive(DataClass.Instance.gameData.lastGameBreakRecord);
    }
    
    #region button action events
    public void ButtonAct_CantContinue()
    {
        Dialogue dlg = PrefabProvider.Instance.InstancePrefab("dlg", null, "UIAnchor").GetComponent<Dialogue>();
        dlg.Init(string.Empty, SpriteProvider.Instance.GetSprite("star-big"), Localization.Get("notEnoughStar"), "yes", string.Empty, null, false, string.Empty, string.Empty);
    }
    #endregion
    #region event listeners
    public void BackEvent()
    {
        GameControl.Instance.fsm.SendEvent("EXIT_GAME");
    }
    #endregion

}
