/*
 * Fills the versus intro panel with the game mode title, the battle kind, the match reward and
 * both players' names and flags. It also marks the local side as ready for the battle. On enable,
 * and only when data exists and the start flag is set, it refreshes the UI and starts WaitReady.
 * After three seconds, WaitReady registers readiness with FirebaseDBManager. Update then sends
 * START to SubGameControl's FSM once isVSReady is true or the battle is random. In non-random
 * battles it raises isVSReady itself after DCConst.vsBattleIntervalSec.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class StartVSInfoUI : MonoBehaviour
{
    [Header("Component")]
    public Text titleText;
    public Text subTitleText;
    public Image[] matchRewardCostImage;
    public Text matchRewardCostText;
    public Text playerNameText;
    public Image playerIconImage;
    public Image playerFlagImage;
    public Text vsNameText;
    public Image vsIconImage;
    public Image vsFlagImage;

    [Header("Resource")]
    public Sprite coinSprite;
    public Sprite bucksSprite;

    /// <summary>
    /// Set only by WaitReady and cleared when START is sent, so START goes out once per enable.
    /// </summary>
    private bool isReady = false;
    /// <summary>
    /// Seconds since WaitReady marked this side ready, used only outside random battles.
    /// </summary>
    private float readyWaitTime = 0;

    void OnEnable()
    {
        if (DataClass.Instance == null) return;

        // start flag check
        if (!StartFlag.isStart) return;

        // battle ready state
        isReady = false;
        // Readiness is reset before the coroutine runs, so a re-enable never carries over an
        // earlier ready state.
        StartCoroutine(WaitReady());

        // ui update
        UpdateUI();
    }

    void Update()
    {
        // if battle is ready, send START event
        if(isReady && (DataClass.Instance.gameData.isVSReady || DataClass.Instance.gameData.isRandomBattleMode))
        {
            // Cleared before sending, so the following frames skip both blocks.
            isReady = false;
            DataClass.Instance.isGameEnd = false;
            SubGameControl.Instance.fsm.SendEvent("START");
            return;
        }

        // battle ready status check
        if(isReady && !DataClass.Instance.gameData.isRandomBattleMode)
        {
            readyWaitTime += Time.deltaTime;
            // Once this timeout passes, setting isVSReady makes the first block send START on the
            // next frame.
            if(readyWaitTime > DCConst.vsBattleIntervalSec)
            {
                DataClass.Instance.gameData.isVSReady = true;
                FirebaseDBManager.Instance.pingNumber = 1;
            }
        }
    }

    // UI update
    void UpdateUI()
    {
        // game title
        UserData userData = DataClass.Instance.userData;

        switch (userData.recentGameMode)
        {
            case DCGameMode.AirGun:
                titleText.text = Localization.Get("airgun");
                break;

            case DCGameMode.ShotGun:
                titleText.text = Localization.Get("skeetShotgun");
                break;

            case DCGameMode.AirPistol:
                titleText.text = Localization.Get("airPistol");
                break;
        }

        // sub title
        if (DataClass.Instance.gameData.isRandomBattleMode)
            subTitleText.text = Localization.Get("randomBattle");
        else
            subTitleText.text = Localization.Get("vsPlay");

        // match reward cost
        DCCost reward = DataClass.Instance.GetCurrentMatchReward();
        for (int i = 0; i < matchRewardCostImage.Length; i++)
            matchRewardCostImage[i].sprite = reward.type != DCCostType.bucks ? coinSprite : bucksSprite;
        // "N0" adds group separators with no decimals; 12500 shows as "12,500" in a culture that
        // uses commas.
        matchRewardCostText.text = reward.amount.ToString("N0");

        // player info
        playerNameText.text = DataClass.Instance.gameData.playerData.name;
        // The player's flag code comes from the settings, while the opponent's comes from
        // vsPlayerData; a path with no sprite leaves the image sprite null.
        playerFlagImage.sprite = Resources.Load<Sprite>(string.Format("flag/tex-flag-{0}", SettingData.Instance.nationFlagCode));

        // vs player info
        vsNameText.text = DataClass.Instance.gameData.vsPlayerData.name;
        vsFlagImage.sprite = Resources.Load<Sprite>(string.Format("flag/tex-flag-{0}", DataClass.Instance.gameData.vsPlayerData.flagCode));
    }

    // battle ready process
    IEnumerator WaitReady()
    {
        // wait 3s
        yield return new WaitForSeconds(3f);

        // start ready
        isReady = true;
        // The timeout counts from this moment, not from enable.
        readyWaitTime = 0;

        // register ready state on FirebaseDB
        FirebaseDBManager.Instance.BattleReady();
    }
}
