/*
 * Holds one season's stages for a game mode and whether the season is unlocked. Per-season and
 * list-wide totals stop at the first entry that is not playable.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class SeasonData
{
    public DCGameMode gameMode;
    public int seasonNum;
    public List<StageData> stageList;

    public bool isPlayable;

    public SeasonData( DCGameMode gameMode, int seasonNum, bool isPlayable = false )
    {
        this.gameMode = gameMode;
        this.seasonNum = seasonNum;
        this.isPlayable = isPlayable;

        stageList = new List<StageData>();
        // A new season always starts with stage 0 already playable.
        stageList.Add( new StageData( gameMode, 0, true ) );
    }

    /// <summary>
    /// A negative medalNum counts every stage with a finalRank above 0. Any other value counts only
    /// that rank. Counting stops at the first unplayable stage.
    /// </summary>
    public int GetMedalCount( int medalNum )
    {
        if( stageList == null )
            return 0;

        int count = 0;
        for( int i = 0; i < stageList.Count; i++ )
        {
            if( !stageList[i].isPlayable )
                break;

            if( stageList[i].finalRank > 0 )
            {
                if( medalNum < 0 || medalNum == stageList[i].finalRank )
                    count++;
            }
        }

        return count;
    }

    /// <summary>
    /// Sums maxScore over the leading playable stages. Stages after the first unplayable one are
    /// ignored.
    /// </summary>
    public float GetTotalScore()
    {
        if( stageList == null )
            return 0;

        float value = 0;
        for( int i = 0; i < stageList.Count; i++ )
        {
            if( !stageList[i].isPlayable )
                break;

            value += stageList[i].maxScore;
        }

        return value;
    }

    /// <summary>
    /// Sums the season totals in order and stops at the first season that is not playable. Returns
    /// 0 for a null list.
    /// </summary>
    public static float GetTotalScore( List<SeasonData> seasonData )
    {
        if( seasonData == null )
            return 0;

        float score = 0;
        for( int i = 0; i < seasonData.Count; i++ )
        {
            if( !seasonData[i].isPlayable )
                break;

            score += seasonData[i].GetTotalScore();
        }

        return score;
    }

    /// <summary>
    /// Unlike the totals, this scans the whole list and keeps the last playable season. It returns
    /// null if there is none or the list is null.
    /// </summary>
    public static SeasonData GetLastPlayableData( List<SeasonData> seasonList )
    {
        if( seasonList == null )
            return null;

        SeasonData data = null;
        for( int i = 0; i < seasonList.Count; i++ )
        {
            if( seasonList[i].isPlayable )
            {
                data = seasonList[i];
            }
        }

        return data;
    }
}
