/*
 * Shows, for one game mode, the number of the latest playable season and the combined score of all
 * playable seasons. Either label may be left unset. It redraws when enabled after start and
 * whenever OnLocalize is received, because both labels use localized text.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class SeasonPlayInfoUI : MonoBehaviour
{
    public DCGameMode gameMode;

    public Text seasonNumText;
    public Text totalScoreText;

    public string prefixString;    // トータルスコアの前調整用テキスト
    public string postfixString;   // トータルスコアの後調整用テキスト

    void OnEnable()
    {
        if( DataClass.Instance == null || !StartFlag.isStart )
            return;

        UpdateUI();
    }

    void OnLocalize()
    {
        UpdateUI();
    }

    private void UpdateUI()
    {
        UserData ud = DataClass.Instance.userData;

        List<SeasonData> seasonDataList = ud.GetSeasonData( gameMode );
        int playableNum = 0;
        float totalScore = 0;
        for( int i = 0; i < seasonDataList.Count; i++ )
        {
            if( seasonDataList[i].isPlayable )
            {
                // playableNum keeps the index of the last playable season, and the label shows it
                // plus one. If seasons 0 and 1 are playable, the label shows season 2. With none
                // playable it still shows 1.
                playableNum = i;
                totalScore += seasonDataList[i].GetTotalScore();
            }
        }

        if( seasonNumText != null )
        {
            seasonNumText.text = string.Format( "{0} {1}", Localization.Get( "season" ), playableNum + 1 );
        }

        if( totalScoreText != null )
        {
            // The number is drawn at 1.2 times the label's font size, so a 30-point label gives
            // size=36. N0 shows it with no decimals. An empty prefix or postfix key adds nothing,
            // not even its space.
            totalScoreText.text = string.Format( "{0}<size={1}>{2:N0}</size> {3}", string.IsNullOrEmpty( prefixString ) ? string.Empty : Localization.Get( prefixString ) + " ",
                                                                                totalScoreText.fontSize * 1.2f, totalScore, string.IsNullOrEmpty( postfixString ) ? string.Empty : " " + Localization.Get( postfixString ) );
        }
    }
}
