/*
 * Shows a two-player shotgun versus match. It covers names and flags for both sides, each side's
 * total and its shot marks. Score events redraw one player's row. Shoot-off events switch between
 * the six regular marks and the two shoot-off marks per player. The current mode is cached in
 * isShootOffMode, and the next UpdateUI call reads it to choose which mark group to show.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreboardShotgunVS : MonoBehaviour
{
    //1人、6発（+2発）分
    public GameObject[] shotCountObj;

    public Text[] nameText;
    public Text[] scoreText;

    public GameObject shootOffModeMark;

    public Text playerNameText;
    public Image playerIconImage;
    public Image playerFlagImage;

    public Text vsNameText;
    public Image vsIconImage;
    public Image vsFlagImage;

    /// <summary>
    /// Starts false on every enable and then follows OnShootOffModeChange.
    /// </summary>
    private bool isShootOffMode;

    void OnEnable()
    {
        if( DataClass.Instance == null || !StartFlag.isStart ) return;

        isShootOffMode = false;

        DataClass.Instance.gameData.OnScoreDataFinalChange.OnAction += UpdateUI;
        DataClass.Instance.gameData.OnShootOffModeChange.OnAction += UpdateModeUI;

        for( int i = 0; i < 2; i++ )
        {
            UpdateUI( i );
        }

        for( int i = 0; i < nameText.Length; i++ )
        {
            nameText[i].text = DataClass.Instance.gameData.scoreboardList[i].playerName;
        }

        playerNameText.text = DataClass.Instance.gameData.playerData.name;
        // The player's flag comes from SettingData and the opponent's from vsPlayerData. Both are
        // loaded from a Resources path built from the flag code.
        playerFlagImage.sprite = Resources.Load<Sprite>( string.Format( "flag/tex-flag-{0}", SettingData.Instance.nationFlagCode ) );

        vsNameText.text = DataClass.Instance.gameData.vsPlayerData.name;
        vsFlagImage.sprite = Resources.Load<Sprite>( string.Format( "flag/tex-flag-{0}", DataClass.Instance.gameData.vsPlayerData.flagCode ) );

        // Runs after the initial draw, so only the mode mark and the cached flag change here. The
        // marks are then hidden by ResetAllShotCount.
        UpdateModeUI( false );
        ResetAllShotCount();
    }

    void OnDisable()
    {
        if( DataClass.Instance == null || !StartFlag.isStart ) return;

        DataClass.Instance.gameData.OnScoreDataFinalChange.OnAction -= UpdateUI;
        DataClass.Instance.gameData.OnShootOffModeChange.OnAction -= UpdateModeUI;
    }

    private void ResetAllShotCount()
    {
        for( int i = 0; i < shotCountObj.Length; i++ )
        {
            shotCountObj[i].SetActive( false );
        }
    }

    /// <summary>
    /// Only stores the flag and toggles the mode mark. The shot marks change group on the next
    /// UpdateUI call.
    /// </summary>
    private void UpdateModeUI( bool isShootOffMode )
    {
        shootOffModeMark.SetActive( isShootOffMode );
        this.isShootOffMode = isShootOffMode;
    }

    private void UpdateUI( int playerIndex )
    {
        GameData gd = DataClass.Instance.gameData;

        scoreText[ playerIndex ].text = gd.scoreboardList[ playerIndex ].GetTotalScore().ToString();
        scoreText[ playerIndex ].color = gd.scoreboardList[ playerIndex ].shotCount < 0 ? Color.red : Color.white;

        // Indices 0 to 11 hold six regular marks per player, and 12 to 15 hold two shoot-off marks
        // per player. For example, player 1's first shoot-off mark is 12+0+1*2 = 14. Whichever
        // group is not in use is hidden first.
        if(isShootOffMode)
        {
            for( int i = 0; i < 6; i++ )
            {
                shotCountObj[i + playerIndex * 6].SetActive( false );
            }

            for( int i = 0; i < 2; i++ )
            {
                // Shoot-off marks read shots 0 and 1 of the scoreboard's list and its shotCount.
                // The colour rule is the same as for the regular marks.
                shotCountObj[12 + i + playerIndex * 2].SetActive( i < gd.scoreboardList[playerIndex].shotCount );
                shotCountObj[12 + i + playerIndex * 2].GetComponent<Image>().color = gd.scoreboardList[playerIndex].GetProperScore( i ) <= 0 ? Color.red : gd.scoreboardList[playerIndex].IsPerfectShot( i ) ? Color.yellow : Color.white;
            }
        }
        else
        {
            for( int i = 0; i < 2; i++ )
            {
                shotCountObj[12 + i + playerIndex * 2].SetActive( false );
            }

            for( int i = 0; i < 6; i++ )
            {
                shotCountObj[i + playerIndex * 6].SetActive( i < gd.scoreboardList[playerIndex].shotCount );
                shotCountObj[i + playerIndex * 6].GetComponent<Image>().color = gd.scoreboardList[playerIndex].GetProperScore( i ) <= 0 ? Color.red : gd.scoreboardList[playerIndex].IsPerfectShot( i ) ? Color.yellow : Color.white;
            }
        }
    }
}
