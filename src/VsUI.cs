/*
 * Runs the versus lobby. On enable it subscribes to match-reward-index and setting changes, fills
 * fee, reward, title and total, resets both tab groups and shows the local player; on disable it
 * unsubscribes and asks FirebaseDBManager to remove the room part. The start button checks network
 * and fee, switches to the waiting layout and calls EnterRoom. Depending on the reply, it waits
 * for a joining player with a timeout, loads user data, or only waits. The paths that set an
 * opponent end in WaitProfile, which charges the fee, saves and marks the match playable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class VsUI : DCAnimateClose
{
    public Text titleText;
    public Text feeText;
    public Text matchRewardText;
    public Text totalMatchRewardText;

    public Button playButton;

    public Text playerNameText;
    public Image playerIconImage;
    public Image playerFlagImage;

    public DCTabSelect vsSelect;
    public Animator vsAnim;
    public Text vsNameText;
    public Image vsIconImage;
    public Image vsFlagImage;

    public Animator playInfoAnim;

    public Image[] costImage;
    public Sprite[] costSpr;

    public DCTabSelect buttonSelect;


    void OnEnable()
    {
        if (StartFlag.isStart == false || DataClass.Instance == null)
        {
            return;
        }

        // Each subscription here has a matching removal in OnDisable, so repeated enabling does
        // not stack handlers.
        DataClass.Instance.gameData.OnMatchRewardIndexChange.OnAction += UpdateMatchReward;
        SettingData.Instance.OnSettingChange.OnAction += UpdateFlagCode;

        // Applies the current index at once rather than waiting for the next change.
        UpdateMatchReward(DataClass.Instance.gameData.matchRewardIndex);

        UpdateUI();

        // Tab index 0 is the starting layout. ButtonAct_Start switches to 1 and VirtualCharacter
        // to 2.
        vsSelect.TabSelect(0);
        buttonSelect.TabSelect(0);

        {
            playerNameText.text = DataClass.Instance.gameData.playerData.name;
            playerFlagImage.sprite = Resources.Load<Sprite>(string.Format("flag/tex-flag-{0}", SettingData.Instance.nationFlagCode));
        }


        // A room name kept in user data has its battle part removed each time the lobby opens.
        if (!string.IsNullOrEmpty(DataClass.Instance.userData.roomName))
        {
            FirebaseDBManager.Instance.RemoveBattlePart(DataClass.Instance.userData.roomName);
        }
    }

    /// <summary>
    /// Plays the info panel's out animation alongside the base close. With an animator it waits for
    /// OnActionEnd to run QuitEnd; otherwise QuitEnd runs at once. An inactive object is left
    /// alone.
    /// </summary>
    public override void Quit()
    {
        if (gameObject.activeSelf == false)
        {
            return;
        }

        playInfoAnim.CrossFade("out", 0.2f);

        isQuit = true;
        quitStartTime = Time.time;

        if (anim != null)
        {
            anim.SetTrigger(exitTriggerHash);
            OnActionEnd.OnAction += QuitEnd;
        }
        else
        {
            QuitEnd();
        }
    }

    /// <summary>
    /// Undoes OnEnable's subscriptions, plus the VSPlayerChange handler that a pending wait may
    /// have added, then removes the room part each time the lobby hides.
    /// </summary>
    void OnDisable()
    {
        if (StartFlag.isStart == false || DataClass.Instance == null)
        {
            return;
        }

        DataClass.Instance.gameData.OnMatchRewardIndexChange.OnAction -= UpdateMatchReward;
        SettingData.Instance.OnSettingChange.OnAction -= UpdateFlagCode;
        FirebaseDBManager.Instance.OnVSPlayerChange.OnAction -= VSPlayerChange;

        FirebaseDBManager.Instance.RemoveRoomPart();
    }

    public void ButtonAct_Start()
    {
        // A 1:1 match is no random battle, whatever was played before.
        DataClass.Instance.gameData.isRandomBattleMode = false;
        // The stage is set before the network check, so it is set even when the attempt stops
        // there.
        DataClass.Instance.SetCurrentStage();
        if (!FirebaseDBManager.Instance.CheckNetwork())
        {
            Dialogue errorCheck = PrefabProvider.Instance.InstancePrefab("dlg", null, "UIAnchor").GetComponent<Dialogue>();
            errorCheck.Init(string.Empty, null, Localization.Get("checkConnect"), "yes", string.Empty, null, false, string.Empty, string.Empty);

            return;
        }


        // The fee is only checked here. It is charged later, by WaitProfile or VirtualCharacter,
        // once an opponent is set.
        DCCost matchCost = AppData.Instance.matchRewardCost[DataClass.Instance.gameData.matchRewardIndex];
        if (DataClass.Instance.userData.IsExistCost(matchCost))
        {
            vsSelect.TabSelect(1);
            buttonSelect.TabSelect(1);

            // WaitProfile or VirtualCharacter closes this loading object again.
            GameObjectProvider.Instance.StartupObject("loading", null);

            vsIconImage.sprite = SpriteProvider.Instance.GetSprite("sample-wating");

            vsAnim.Play("loading");
            playInfoAnim.Play("play", 0, 0);

            // The reply type picks the path: A waits for a joining player, B loads user data, and
            // anything else only waits for the timeout.
            FirebaseDBManager.Instance.EnterRoom((string type) =>
            {
                if (type.Equals("A"))
                {
                    // The callback can come after the screen has closed; listeners and coroutines
                    // are only attached while it is active, on every reply.
                    if (this.gameObject.activeSelf)
                    {
                        FirebaseDBManager.Instance.OnVSPlayerChange.OnAction += VSPlayerChange;
                        StartCoroutine(WaitOtherPlyer());
                    }
                }
                else if (type.Equals("B") && this.gameObject.activeSelf)
                {
                    // On success the profile is shown at once. On failure the normal wait runs,
                    // and a new CharacterData takes the opponent slot when it ends.
                    FirebaseDBManager.Instance.LoadUserData((bool success) =>
                    {
                        Debug.Log("success:" + success);

                        if (success)
                        {
                            StartCoroutine(WaitProfile(1));
                        }
                        else
                        {
                            StartCoroutine(WaitOtherPlyer());
                        }
                    });
                }
                else if (this.gameObject.activeSelf)
                {
                    StartCoroutine(WaitOtherPlyer());
                }
            });
        }
        else
        {
            Dialogue noGold = PrefabProvider.Instance.InstancePrefab("dlg", null, "UIAnchor").GetComponent<Dialogue>();

            // The icon choice matches UpdateMatchReward: costSpr[0] for coin, costSpr[1]
            // otherwise.
            if (matchCost.type == DCCostType.coin)
            {
                noGold.Init(string.Empty, costSpr[0], Localization.Get("notEnoughGameFee"), "yes", string.Empty, null, false, string.Empty, string.Empty);
            }
            else
            {
                noGold.Init(string.Empty, costSpr[1], Localization.Get("notEnoughGameFee"), "yes", string.Empty, null, false, string.Empty, string.Empty);
            }
        }
    }

    /// <summary>
    /// Ignored while the fsm is in the vs state and isVSPlay is set.
    /// </summary>
    public void ButtonAct_Leaerboard()
    {
        if (GameControl.Instance.fsm.ActiveStateName.Equals("vs") && DataClass.Instance.gameData.isVSPlay)
        {
            return;
        }
        Social.ShowLeaderboardUI();
    }

    /// <summary>
    /// Uses the same guard as the leaderboard button. An unknown name does nothing; otherwise the
    /// object is closed if active and opened if not.
    /// </summary>
    public void ButtonAct_ToggleObject(string toggleObjectName)
    {
        if (GameControl.Instance.fsm.ActiveStateName.Equals("vs") && DataClass.Instance.gameData.isVSPlay)
        {
            return;
        }

        GameObject toggleObject = GameObjectProvider.Instance.GetObject(toggleObjectName);
        if (toggleObject != null)
        {
            if (toggleObject.activeSelf)
            {
                GameObjectProvider.Instance.QuitObject(toggleObject);
            }
            else
            {
                GameObjectProvider.Instance.StartupObject(toggleObject, null);
            }
        }
    }

    /// <summary>
    /// Reacts only when the changed setting key is flagCode, reloading the local flag from
    /// SettingData.
    /// </summary>
    void UpdateFlagCode(string code)
    {
        if (code.Equals("flagCode"))
        {
            playerFlagImage.sprite = Resources.Load<Sprite>(string.Format("flag/tex-flag-{0}", SettingData.Instance.nationFlagCode));
        }
    }

    /// <summary>
    /// Shows the entry fee for index num, and twice that as the match reward. Example: an amount of
    /// 1500 shows 1,500 and 3,000 with the N0 format, whose separator depends on culture.
    /// </summary>
    void UpdateMatchReward(int num)
    {
        DCCost matchCost = AppData.Instance.matchRewardCost[num];
        costImage[0].sprite = matchCost.type == DCCostType.coin ? costSpr[0] : costSpr[1];
        costImage[1].sprite = matchCost.type == DCCostType.coin ? costSpr[0] : costSpr[1];

       feeText.text = AppData.Instance.matchRewardCost[num].amount.ToString("N0");
       matchRewardText.text = (AppData.Instance.matchRewardCost[num].amount * 2).ToString("N0");
    }

    /// <summary>
    /// Re-runs UpdateUI so the title text is fetched again from Localization.
    /// </summary>
    void OnLocalize()
    {
        UpdateUI();
    }

    void UpdateUI()
    {
        UserData userData = DataClass.Instance.userData;
        GameData gameData = DataClass.Instance.gameData;

        // Any mode other than AirGun and ShotGun falls through to the air pistol title and total.
        titleText.text = Localization.Get(gameData.selectedGameMode == DCGameMode.AirGun ? "airgun" : gameData.selectedGameMode == DCGameMode.ShotGun ? "skeetShotgun" : "airPistol");
        totalMatchRewardText.text = string.Format("{0:N0}", gameData.selectedGameMode == DCGameMode.AirGun ? userData.airgunVSTotalReward : gameData.selectedGameMode == DCGameMode.ShotGun ? userData.shotgunVSTotalReward : userData.airpistolVSTotalReward);
    }


    /// <summary>
    /// Sends the back event for the selected mode to the fsm, then saves only when
    /// ResotoreBoostCost returns true.
    /// </summary>
    void BackEvent()
    {
        switch (DataClass.Instance.gameData.selectedGameMode)
        {
            case DCGameMode.AirGun:
                GameControl.Instance.fsm.SendEvent("BACK_AIRGUN");
                break;
            case DCGameMode.ShotGun:
                GameControl.Instance.fsm.SendEvent("BACK_SHOTGUN");
                break;
            case DCGameMode.AirPistol:
                GameControl.Instance.fsm.SendEvent("BACK_AIRPISTOL");
                break;
        }

        if (DataClass.Instance.ResotoreBoostCost())
        {
            DataClass.Instance.SaveUserData();
        }
    }

    void VSPlayerChange(string name)
    {
        Debug.Log("VSPlayerChange : " + name);

        // Unsubscribed at once so only the first joining player is taken, and the wait for a
        // rival (WaitOtherPlyer, the only coroutine running here) stops so no bot replaces them.
        FirebaseDBManager.Instance.OnVSPlayerChange.OnAction -= VSPlayerChange;
        StopAllCoroutines();

        // WaitProfile runs only after a successful load.
        FirebaseDBManager.Instance.LoadUserData((bool success) =>
        {
            if (success)
            {
                StartCoroutine(WaitProfile(1));
            }
        });
    }


    /// <summary>
    /// Waits one second, puts a new CharacterData(true, true) in the opponent slot, charges the fee
    /// and saves. After another second it shows the opponent, closes loading and selects tab 2.
    /// </summary>
    IEnumerator VirtualCharacter()
    {
        yield return new WaitForSeconds(1.0f);

        DataClass.Instance.gameData.vsPlayerData = new CharacterData(true, true);

        DCCost matchCost = AppData.Instance.matchRewardCost[DataClass.Instance.gameData.matchRewardIndex];
        DataClass.Instance.userData.ConsumeCost(matchCost);

        DataClass.Instance.SaveUserData();

        yield return new WaitForSeconds(1.0f);

        {
            vsAnim.Play("online");

            // isVSReady copies isBot, so the readiness flag is set only for a bot opponent.
            DataClass.Instance.gameData.isVSReady = DataClass.Instance.gameData.vsPlayerData.isBot;
            DataClass.Instance.gameData.isVSPlay = true;

            vsNameText.text = DataClass.Instance.gameData.vsPlayerData.name;
            vsFlagImage.sprite = Resources.Load<Sprite>(string.Format("flag/tex-flag-{0}", DataClass.Instance.gameData.vsPlayerData.flagCode));
        }

        GameObjectProvider.Instance.QuitObject("loading");

        buttonSelect.TabSelect(2);
    }

    /// <summary>
    /// Acts as the timeout after DCConst.vsBattleIntervalSec seconds: it stops listening for a
    /// joining player, puts CharacterData(true, false) in the opponent slot and shows it through
    /// WaitProfile.
    /// </summary>
    IEnumerator WaitOtherPlyer()
    {
        yield return new WaitForSeconds(DCConst.vsBattleIntervalSec);

        FirebaseDBManager.Instance.OnVSPlayerChange.OnAction -= VSPlayerChange;
        DataClass.Instance.gameData.vsPlayerData = new CharacterData(true, false);
        StartCoroutine(WaitProfile(1));
    }

    /// <summary>
    /// Does all its work in the first step and ends at yield break, so it finishes within the
    /// StartCoroutine call. ConsumeCost deducts only when the balance still covers the fee.
    /// </summary>
    IEnumerator WaitProfile(float time)
    {
        DCCost matchCost = AppData.Instance.matchRewardCost[DataClass.Instance.gameData.matchRewardIndex];
        DataClass.Instance.userData.ConsumeCost(matchCost);

        DataClass.Instance.SaveUserData();

        // The room part is removed once the opponent is fixed, and again from OnDisable when the
        // lobby hides.
        FirebaseDBManager.Instance.RemoveRoomPart();

        vsAnim.Play("online");
        DataClass.Instance.gameData.isVSReady = DataClass.Instance.gameData.vsPlayerData.isBot;
        DataClass.Instance.gameData.isVSPlay = true;

        GameObjectProvider.Instance.QuitObject("loading");

        vsNameText.text = DataClass.Instance.gameData.vsPlayerData.name;
        vsFlagImage.sprite = Resources.Load<Sprite>(string.Format("flag/tex-flag-{0}", DataClass.Instance.gameData.vsPlayerData.flagCode));
        yield break;
    }
}
