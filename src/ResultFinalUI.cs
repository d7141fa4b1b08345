/*
 * Builds the final-round result screen. On enable it ranks every scoreboard entry, finds the
 * player, then fills in scores, rewards, medals and the round title. Entries are sorted by total
 * score from high to low, with fewer shots winning ties. The player is the entry that sat at index
 * 0 of the scoreboard list. UpdateUI draws only when the player placed in the top three, and a
 * rewarded video can grant the first gold reward a second time.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class ResultFinalUI : MonoBehaviour
{
    public Text[] rankText;
    public DCCostControl rewardCost;
    public Text medalScoreText;
    public Text titleText;
    public Text totalMedalScoreText;
    public GameObject nextBtn;
    public DCTab medalTeb;
    public DCTab focusTab;

    public Button freeAdBtn;

    /// <summary>
    /// Pairs a scoreboard entry's original list position with the score and shot count used for
    /// sorting, so the player can be found again after the sort.
    /// </summary>
    private class RankRecord
    {
        public int index;
        public float score;
        public float shotCount;
        public RankRecord(int _index, float _score, float _shotCount)
        {
            index = _index;
            score = _score;
            shotCount = _shotCount;
        }
    }
    List<RankRecord> rankRecord;

    int playerRank;

    void OnEnable()
    {
        GameData gameData = DataClass.Instance.gameData;

        rankRecord = new List<RankRecord>();
        for (int i = 0; i < gameData.scoreboardList.Count; i++)
        {
            rankRecord.Add(new RankRecord(i, gameData.scoreboardList[i].GetTotalScore(), gameData.scoreboardList[i].shotCount));
        }
        // Example: the player (index 0) has 10.5 points in 3 shots and index 1 has 10.5 points in
        // 2 shots; index 1 ranks first and playerRank becomes 1.
        rankRecord = rankRecord.OrderByDescending(record => record.score).ThenBy(record => record.shotCount).ToList();

        for (int i = 0; i < rankRecord.Count; i++)
        {
            if (rankRecord[i].index == 0)
            {
                playerRank = i;
                break;
            }
        }

        UpdateUI();
    }
    void UpdateUI()
    {
        UserData userData = DataClass.Instance.userData;
        SeasonStatic currentSeasonStatic = DataClass.Instance.gameData.currentSeasonStatic;

        // Ranks below third (playerRank 3 or more) leave the screen untouched; the reward and
        // medal arrays below are indexed by 2 - playerRank, which would be negative for them.
        if (playerRank > 2)
        {
            return;
        }

        // Expects at least as many ranking records as rank labels; the player's row is drawn in
        // black and all others in white.
        for (int i = 0; i < rankText.Length; i++)
        {
            rankText[i].color = (i != playerRank) ? Color.white : Color.black;
            rankText[i].text = rankRecord[i].score.ToString("0.0");
        }

        if (DataClass.Instance.gameData.newGoldAcquire)
        {
            rewardCost.Cost = currentSeasonStatic.firstGoldReward;
            freeAdBtn.gameObject.SetActive(true);
            freeAdBtn.interactable = ADSController.IsVideoReady();
        }
        else
        {
            // The rank reward and medal arrays run from third to first place: first place
            // (playerRank 0) reads element 2, and third place reads element 0.
            rewardCost.Cost = currentSeasonStatic.finalRankReward[2 - playerRank];
            freeAdBtn.gameObject.SetActive(false);
        }

        medalScoreText.text = string.Format("+{0}", AppData.Instance.medalScore[2 - playerRank]);
        medalTeb.TabSelect(playerRank);
        focusTab.TabSelect(playerRank);


        // The next button is hidden once the recent stage number reaches 99; the title shows the
        // round as the stage number divided by matchSize plus one.
        nextBtn.SetActive(userData.GetRecentStageNum() < 99);
        titleText.text = string.Format("{0}", userData.GetRecentStageNum() / DCConst.matchSize +1);

        switch(DataClass.Instance.gameData.selectedGameMode)
        {
            case DCGameMode.AirGun:
                totalMedalScoreText.text = DataClass.Instance.userData.MedalScoreAirGun.ToString();
                break;
            case DCGameMode.ShotGun:
                totalMedalScoreText.text = DataClass.Instance.userData.MedalScoreShotgun.ToString();
                break;
            case DCGameMode.AirPistol:
                totalMedalScoreText.text = DataClass.Instance.userData.MedalScoreAirPistol.ToString();
                break;
        }
    }
    #region button action events
    public void ButtonAct_leaderboard()
    {
        Social.ShowLeaderboardUI();
    }

    /// <summary>
    /// After a completed video, the first gold reward is added again and saved, the button is
    /// hidden and the amount label is shown doubled. A failed video, or none ready, only shows a
    /// toast.
    /// </summary>
    public void ButtonAct_AdRward()
    {
        if(ADSController.IsVideoReady())
        {
            ADSController.ShowVideo((bool success) =>
            {
                if (success)
                {
                    SeasonStatic currentSeasonStatic = DataClass.Instance.gameData.currentSeasonStatic;
                    DataClass.Instance.userData.AddCost(currentSeasonStatic.firstGoldReward);
                    DataClass.Instance.SaveUserData();
                    freeAdBtn.gameObject.SetActive(false);
                    rewardCost.amountText.text = currentSeasonStatic.firstGoldReward.amount + " x 2";
                }
                else
                {
                    ToasterMessage.Instance.SetSimpleMessage("没有广告.", string.Empty);
                }
            }
            );
        }
        else
        {
            ToasterMessage.Instance.SetSimpleMessage("Not yet video.", string.Empty);
        }
    }
    #endregion
    #region event listeners
    public void BackEvent()
    {
        GameControl.Instance.fsm.SendEvent("EXIT_GAME");
    }
    #endregion
}
