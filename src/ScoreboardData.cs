/*
 * Records one shooter's raw shot values and derives the figures the scoreboards show from them.
 * SetScore appends a raw value, and GetProperScore converts it according to the game mode and
 * scoreType. GetTotalScore sums the converted values, rounds the sum to one decimal and adds
 * storedScore, which StackCurrentScore carries over from the previous round. The perfect, streak
 * and count queries all read the same list. GetSpecScoreCount also marks each matching shot on any
 * ScoreboardAirgun in the scene.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ScoreboardData
{
    public DCGameMode gameMode;
    public int scoreType;
    public string playerName;

    public List<float> scoreList;

    //ローカル用
    public int shotCount;   //保持するスコアリストとは別にカウントを持っておく。
    public float lastShotTime;

    public float storedScore;   //ラウンドをまたいだ時用。

    public ScoreboardData( DCGameMode gameMode, int scoreType, string playerName )
    {
        this.gameMode = gameMode;
        this.scoreType = scoreType;
        this.playerName = playerName;

        scoreList = new List<float>();
        shotCount = 0;
        lastShotTime = 0;
        storedScore = 0;
    }

    public void SetScore( float score )
    {
        scoreList.Add( score );
        // lastShotTime holds the Unity time of the most recent shot.
        lastShotTime = Time.time;
        shotCount++;
    }


    /// <summary>
    /// Type 0 floors the raw value, so 10.7 counts as 10. Every other type keeps the decimal value.
    /// </summary>
    private float ConvertProperScoreAirgun( float score, int type )
    {
        if( type == (int)ScoreType.GAME_ITEM )
        {
            return Mathf.Floor( score );
        }
        else
        {
            return score;
        }
    }

    /// <summary>
    /// Types 0 and 1 clamp the raw value to the range 0 to 1, so a raw 2 counts as 1 and a negative
    /// counts as 0. Type 2 and above keep the raw value.
    /// </summary>
    private float ConvertProperScoreShotgun( float score, int type )
    {
        if( type < (int)ScoreType.DUEL_MATCH )
        {
            return Mathf.Clamp( score, 0, 1 );
        }
        else
        {
            return score;
        }
    }

    /// <summary>
    /// Call this between rounds. GetTotalScore already includes the old storedScore, so the new
    /// storedScore accumulates every earlier round before the list is cleared.
    /// </summary>
    public void StackCurrentScore()
    {
        this.shotCount = 0;
        storedScore = GetTotalScore();
        scoreList.Clear();
    }

    public float GetTotalScore()
    {
        return GetTotalScore( scoreType );
    }

    public float GetProperScore( int index )
    {
        return GetProperScore( index, scoreType );        
    }

    /// <summary>
    /// Returns 0 for an index past the recorded shots and for any unlisted game mode. Callers can
    /// therefore query fixed slots, such as four or six, without checking the count first.
    /// </summary>
    public float GetProperScore( int index, int type )
    {
        if( index >= scoreList.Count )
            return 0f;

        switch( gameMode )
        {
            case DCGameMode.AirGun:
                return ConvertProperScoreAirgun( scoreList[ index ], type );
            case DCGameMode.ShotGun:
                return ConvertProperScoreShotgun( scoreList[index], type );
            case DCGameMode.AirPistol:
                return ConvertProperScoreAirgun( scoreList[index], type );
        }
        return 0f;
    }

    public float GetTotalScore( int type )
    {
        float totalScore = 0;

        int summedShots;

        // In the two versus states only the first six shots are summed, and any later shots are
        // left out of the total.
        if( GameControl.Instance.fsm.ActiveStateName.Equals( "shotgunVS" ) ||
            GameControl.Instance.fsm.ActiveStateName.Equals( "airgunVS" ) )
        {
            summedShots = Mathf.Clamp( scoreList.Count, 0, 6 );
        }
        else
        {
            summedShots = scoreList.Count;
        }

        for( int i = 0; i < summedShots; i++ )
        {
            totalScore += GetProperScore( i, type );
        }

        // Rounds the sum to one decimal through a format-and-parse round trip, so 20.34 becomes
        // 20.3. storedScore is added after the rounding.
        totalScore = float.Parse( string.Format( "{0:0.#}", totalScore ) );
        return totalScore + storedScore;
    }

    /// <summary>
    /// Checks the raw values, not the converted ones. A perfect shot is 10.5 or more for AirGun and
    /// AirPistol, and 2 or more for ShotGun.
    /// </summary>
    public int GetPerfectShotCount()
    {
        int perfectCount = 0;

        for( int i = 0; i < scoreList.Count; i++ )
        {
            switch( gameMode )
            {
                case DCGameMode.AirGun:
                    perfectCount += scoreList[i] < DCConst.airRiflePerfectShot ? 0 : 1;
                    break;
                case DCGameMode.ShotGun:
                    perfectCount += scoreList[i] < 2f ? 0 : 1;
                    break;
                case DCGameMode.AirPistol:
                    perfectCount += scoreList[i] < 10.5f ? 0 : 1;
                    break;
            }            
        }

        return perfectCount;
    }

    /// <summary>
    /// Finds the longest run of consecutive shots whose converted score equals specScore. For
    /// example, converted scores 10, 10, 9, 10 with a specScore of 10 give 2.
    /// </summary>
    public int GetContinuedSpecScoreCount( int specScore )
    {
        if( scoreList == null )
            scoreList = new List<float>();

        int curCombo = 0;
        int highCombo = 0;
        for( int i = 0; i < scoreList.Count; i++ )
        {
            if( specScore == GetProperScore( i ) )
            {
                curCombo++;

                if( curCombo > highCombo )
                {
                    highCombo = curCombo;
                }
            }
            else
            {
                curCombo = 0;
            }
        }

        return highCombo;
    }

    /// <summary>
    /// Each matching index is also passed to SetMarkMissionSpec on a ScoreboardAirgun found in the
    /// scene, so every call repeats that marking.
    /// </summary>
    public int GetSpecScoreCount( int specScore )
    {
        if( scoreList == null )
            scoreList = new List<float>();

        int count = 0;
        for( int i = 0; i < scoreList.Count; i++ )
        {
            if( specScore == GetProperScore( i ) )
            {
                ScoreboardAirgun scoreboard = GameObject.FindObjectOfType<ScoreboardAirgun>();
                if( scoreboard != null )
                {
                    scoreboard.SetMarkMissionSpec( i );
                }

                count++;
            }
        }

        return count;
    }

    /// <summary>
    /// Checks shots in pairs, (0,1), (2,3) and so on, and counts the pairs where both raw values
    /// are above 0. With five shots, two pairs are checked and the fifth shot is ignored.
    /// </summary>
    public int GetPerfectDoubleCount()
    {
        if( scoreList == null )
            scoreList = new List<float>();

        int count = 0;
        for( int i = 0; i < scoreList.Count / 2; i++ )
        {
            if( scoreList[i * 2] > 0 && scoreList[i * 2 + 1] > 0 )
            {
                count++;
            }
        }

        return count;
    }

    /// <summary>
    /// Uses the same raw thresholds as GetPerfectShotCount. Returns false past the recorded shots
    /// and for any unlisted mode.
    /// </summary>
    public bool IsPerfectShot( int index )
    {
        if( index >= scoreList.Count )
            return false;

        switch( gameMode )
        {
            case DCGameMode.AirGun:
                return scoreList[index] >= DCConst.airRiflePerfectShot;
            case DCGameMode.ShotGun:
                return scoreList[index] >= 2f;
            case DCGameMode.AirPistol:
                return scoreList[index] >= 10.5f;
        }
        return false;
    }
}
