/*
 * Draws one season button and handles presses on it. A playable season starts a single game
 * through the PlayMaker state machine. The next locked season opens a paid unlock dialog. On
 * success the season is added, the list is redrawn and user data is saved. Init must run before
 * any button action, because it fills gameMode, seasonNum and seasonData.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class SeasonSlotUI : MonoBehaviour
{
    public Image btnImage;
    public Image seasonImage;

    public Text seasonNumText;
    public DCTab infoTab;

    public GameObject seasonNumDisplayObj;

    private DCGameMode gameMode;
    private int seasonNum;
    private SeasonData seasonData;

    public void Init( DCGameMode gameMode, int seasonNum )
    {
        this.gameMode = gameMode;
        this.seasonNum = seasonNum;

        List<SeasonData> seasonDataList = DataClass.Instance.userData.GetSeasonData( gameMode );
        // seasonData stays null when the slot's index is past the stored list, and the slot then
        // counts as locked.
        if( seasonDataList == null || seasonNum >= seasonDataList.Count )
        {
            seasonData = null;
        }
        else
        {
            seasonData = seasonDataList[seasonNum];
        }

        UpdateUI();
    }

    void OnDisable()
    {
        // Clears the showcase sprite when the slot is disabled; UpdateUI loads it again on the
        // next Init.
        seasonImage.sprite = null;
    }

    private void UpdateUI()
    {
        seasonImage.sprite = DCResourceProvider.Load<Sprite>( SeasonStatic.GetSeasonStatic( gameMode, seasonNum ).showcaseSpriteName );

        List<SeasonData> seasonDataList = DataClass.Instance.userData.GetSeasonData( gameMode );

        seasonNumText.text = ( seasonNum + 1 ).ToString();

        // Locked slots are greyed out. The slot right after the last stored season, whose index
        // equals the list count, gets tab 0. Slots further on get no tab.
        if( seasonData == null || !seasonData.isPlayable )
        {
            seasonNumText.color = new Color( 0.6f, 0.6f, 0.6f, 1f );
            btnImage.color = new Color( 0.6f, 0.6f, 0.6f, 1f );

            if( seasonDataList.Count == seasonNum )
            {
                infoTab.TabSelect( 0 );
            }
            else
            {
                infoTab.TabSelect( -1 ); // ALL Off
            }

            seasonNumDisplayObj.SetActive( true );
        }
        else
        {
            seasonNumText.color = AppData.Instance.GetSeasonBtnColor( gameMode );
            btnImage.color = AppData.Instance.GetSeasonBtnColor( gameMode );

            // Playable slots take the mode's button colour, show tab 1 and hide the season number
            // overlay.
            infoTab.TabSelect( 1 ); // PlayerInfo On
            seasonNumDisplayObj.SetActive( false );
        }
    }

    /// <summary>
    /// A locked slot runs the unlock flow instead of starting a game.
    /// </summary>
    public void ButtonAct_SelectSingle()
    {
        if( seasonData == null || !seasonData.isPlayable )
        {
            UnlockThisSeason();
            return;
        }

        DataClass.Instance.gameData.gameType = GameData.GameType.singleGame;
        DataClass.Instance.gameData.selectedSeason = seasonNum;
        GameControl.Instance.fsm.SendEvent( "SELECT_SEASON_SINGLE" );
    }

    public void ButtonAct_SelectVS()
    {
        if( seasonData == null || !seasonData.isPlayable )
        {
            UnlockThisSeason();
            return;
        }

        // Sets the same single-game type and event as ButtonAct_SelectSingle.
        DataClass.Instance.gameData.gameType = GameData.GameType.singleGame;
        DataClass.Instance.gameData.selectedSeason = seasonNum;
        GameControl.Instance.fsm.SendEvent( "SELECT_SEASON_SINGLE" );
    }

    public void ButtonAct_Select()
    {
        if( seasonData == null || !seasonData.isPlayable )
        {
            UnlockThisSeason();
            return;
        }
    }

    /// <summary>
    /// Only the next season, whose index equals the stored count, opens the paid unlock dialog.
    /// Seasons further ahead get the unlockSeason2 message. A stored but unplayable season gets
    /// neither.
    /// </summary>
    private void UnlockThisSeason()
    {
        List<SeasonData> seasonDataList = DataClass.Instance.userData.GetSeasonData( gameMode );
        if( seasonDataList.Count == seasonNum )
        {
            DlgUnlockSeason dlg = PrefabProvider.Instance.InstancePrefab( "dlg-unlockSeason", null, "UIAnchor" ).GetComponent<DlgUnlockSeason>();
            dlg.Init( gameMode, seasonNum, ActionUnlockSeason, string.Empty, string.Empty );
        }
        else if( seasonNum > seasonDataList.Count )
        {
            Dialogue dlg = PrefabProvider.Instance.InstancePrefab( "dlg", null, "UIAnchor" ).GetComponent<Dialogue>();
            dlg.Init( string.Empty, null, Localization.Get( "unlockSeason2" ), "yes", string.Empty, null, false, string.Empty, string.Empty );
        }
    }

    /// <summary>
    /// A selectNum of 0 goes ahead with the unlock. The new season is appended only if ConsumeCost
    /// succeeds. Otherwise the not-enough-credit dialog shows the same unlockCost.
    /// </summary>
    private void ActionUnlockSeason( int selectNum )
    {
        UserData ud = DataClass.Instance.userData;

        if( selectNum == 0 )
        {
            if( ud.ConsumeCost( SeasonStatic.GetSeasonStatic( gameMode, seasonNum ).unlockCost ) )
            {
                ud.GetSeasonData( gameMode ).Add( new SeasonData( gameMode, seasonNum, true ) );

                // The list is redrawn before saving, so every slot picks up the new playable
                // season straight away.
                SeasonSelectUI ssu = GameObject.FindObjectOfType<SeasonSelectUI>();
                if( ssu != null )
                {
                    ssu.UpdateUI();
                }

                DataClass.Instance.SaveUserData();

            }
            else
            {
                NotEnoughCredit.PopNotEnoughDlg( SeasonStatic.GetSeasonStatic( gameMode, seasonNum ).unlockCost );
            }
        }
    }
}
