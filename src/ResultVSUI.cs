/*
 * Shows the one-on-one match result when enabled, once the start flag is set and the data
 * singleton exists. Scoreboard entry 0 is the player and entry 1 the opponent. The player wins
 * only with a strictly higher total, so a tie is shown as a loss. UpdateUI sets the win or lose
 * look, both scores, names, flags and the match reward. In random battle mode a win offers a
 * rewarded video that grants the match reward again; otherwise the stored total reward for the
 * selected mode is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultVSUI : MonoBehaviour
{
    public Text resultText;
    public Image resultBgImage;
    public Text[] scoreText;

    public Text[] nameText;
    public Text playerNameText;
    public Image playerIconImage;
    public Image playerFlagImage;
    public Text vsNameText;
    public Image vsIconImage;
    public Image vsFlagImage;

    public DCSelect winnerSelect;

    public GameObject rewardAnchor;
    public DCCostControl matchRewardCost;

    public GameObject totalMatchRewardAnchor;
    public Text totalMatchReward;

    public Button freeAdBtn;

    public GameObject ptcFirework;

    void OnEnable()
    {
        if (DataClass.Instance == null || !StartFlag.isStart)
        {
            return;
        }

        UpdateUI();
    }

    void UpdateUI()
    {
        GameData gameData = DataClass.Instance.gameData;


        // A win selects slot 0 of the winner highlight, shows the reward anchor and fireworks, and
        // uses a white banner with black text. A loss selects slot 1 with a red banner and white
        // text.
        if (gameData.scoreboardList[0].GetTotalScore() > gameData.scoreboardList[1].GetTotalScore())
        {
            DCUtility.soundPopAtOrigin("win2", false);

            ptcFirework.SetActive(true);
            rewardAnchor.SetActive(true);
            resultText.text = Localization.Get("youWin");
            winnerSelect.Select(0, false);
            resultBgImage.color = Color.white;
            resultText.color = Color.black;
            // The ad button appears only for a win in random battle mode.
            freeAdBtn.gameObject.SetActive(gameData.isRandomBattleMode);
        }
        else
        {
            DCUtility.soundPopAtOrigin("failed", false);

            ptcFirework.SetActive(false);
            rewardAnchor.SetActive(false);
            resultText.text = Localization.Get("youLose");
            winnerSelect.Select(1, false);
            resultBgImage.color = Color.red;
            resultText.color = Color.white;
            freeAdBtn.gameObject.SetActive(false);
        }
        // Expects the scoreboard list to hold at least as many entries as there are score labels.
        for (int i = 0; i < scoreText.Length; i++)
        {
            scoreText[i].text = gameData.scoreboardList[i].GetTotalScore().ToString("0.0");
        }

        playerNameText.text = DataClass.Instance.gameData.playerData.name;
        // Flag sprites are loaded from Resources by flag code, the player's from the settings and
        // the opponent's from its player data.
        playerFlagImage.sprite = Resources.Load<Sprite>(string.Format("flag/tex-flag-{0}", SettingData.Instance.nationFlagCode));
        vsNameText.text = DataClass.Instance.gameData.vsPlayerData.name;
        vsFlagImage.sprite = Resources.Load<Sprite>(string.Format("flag/tex-flag-{0}", DataClass.Instance.gameData.vsPlayerData.flagCode));

        matchRewardCost.Cost = DataClass.Instance.GetCurrentMatchReward();
        // In random battle mode the total is hidden and the ad button is clickable only when a
        // video is ready. Other modes show the stored total for the selected game mode; a mode
        // outside the three cases leaves the label unchanged.
        if (gameData.isRandomBattleMode)
        {
            totalMatchRewardAnchor.SetActive(false);
            freeAdBtn.interactable = ADSController.IsVideoReady();

        }
        else
        {
            totalMatchRewardAnchor.SetActive(true);
            switch (gameData.selectedGameMode)
            {
                case DCGameMode.AirGun:
                    totalMatchReward.text = DataClass.Instance.userData.airgunVSTotalReward.ToString();
                    break;
                case DCGameMode.ShotGun:
                    totalMatchReward.text = DataClass.Instance.userData.shotgunVSTotalReward.ToString();
                    break;
                case DCGameMode.AirPistol:
                    totalMatchReward.text = DataClass.Instance.userData.airpistolVSTotalReward.ToString();
                    break;
            }
        }

    }
    #region button action events
    public void ButtonAct_leaderboard()
    {
        Social.ShowLeaderboardUI();
    }
    /// <summary>
    /// On a completed video the current match reward is added once more and saved, the button is
    /// hidden and the amount label reads doubled; otherwise a toast is shown.
    /// </summary>
    public void ButtonAct_AdRward()
    {
        if (ADSController.IsVideoReady())
        {
            ADSController.ShowVideo((bool success) =>
            {
                if (success)
                {
                    DCCost cost = DataClass.Instance.GetCurrentMatchReward();
                    DataClass.Instance.userData.AddCost(cost);
                    DataClass.Instance.SaveUserData();
                    freeAdBtn.gameObject.SetActive(false);
                    matchRewardCost.amountText.text = cost.amount + " x 2";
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
