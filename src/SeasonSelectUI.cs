/*
 * Draws the season list for one game mode: the total score, the total medal score and one slot per
 * season button. It redraws on enable after start and again on OnLocalize, and SeasonSlotUI calls
 * it after a season is unlocked.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class SeasonSelectUI : MonoBehaviour
{
    public DCGameMode gameMode;

    public Text totalScoreText;
    public Text totalMedalScore;

    public SeasonSlotUI[] seasonSlot;

    void OnEnable()
    {
        if(!StartFlag.isStart)
        {
            return;
        }

        UpdateUI();
    }

    void OnLocalize()
    {
        UpdateUI();
    }

    public void UpdateUI()
    {
        List<SeasonData> seasonData = DataClass.Instance.userData.GetSeasonData( gameMode );

        totalScoreText.text = string.Format("{0:n0}<color=cyan><size=26> {1}</size></color>", SeasonData.GetTotalScore(seasonData), Localization.Get("pts"));
        totalMedalScore.text = string.Format("{0:n0}<color=cyan><size=26> {1}</size></color>", DataClass.Instance.userData.GetMedalScore( gameMode ), Localization.Get("pts"));

        // Each slot's array index becomes its season number. Slots past the stored season list
        // draw as locked.
        for(int i = 0; i < seasonSlot.Length; i++)
        {    
            seasonSlot[i].Init( gameMode, i );
        }
    }

    public void ButtonAct_TotalScore()
    {
        Social.ShowLeaderboardUI();
    }

    public void ButtonAct_TotalMedal()
    {
        Social.ShowLeaderboardUI();
    }
}
