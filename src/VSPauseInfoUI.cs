/*
 * Fills the versus pause panel each time it is enabled, provided DataClass exists and
 * StartFlag.isStart is set. It shows the reward icon and amount, both players' total scores, and
 * names and flags, with the local player at index 0 and the opponent at index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class VSPauseInfoUI : MonoBehaviour
{
    public Image[] rewardImage;
    public Sprite bucksSprite;
    public Sprite coinSprite;

    public Text rewardText;

    public Text[] nameText;
    public Text[] scoreText;

    public Image[] iconImage;
    public Image[] flagImage;


    void OnEnable()
    {
        if (DataClass.Instance == null || StartFlag.isStart == false)
        {
            return;
        }

        UpdateUI();
    }

    void UpdateUI()
    {
        DCCost reward = DataClass.Instance.GetCurrentMatchReward();

        // Any reward type other than bucks shows the coin sprite.
        Sprite spr = reward.type == DCCostType.bucks ? bucksSprite : coinSprite;
        for (int i = 0; i < rewardImage.Length; i++)
        {
            rewardImage[i].sprite = spr;
        }

        rewardText.text = reward.amount.ToString();

        GameData gameData = DataClass.Instance.gameData;

        // score
        for (int i = 0; i < nameText.Length; i++)
        {
            // The loop runs over nameText.Length, so scoreText and scoreboardList need at least as
            // many entries, in the same player order.
            scoreText[i].text = gameData.scoreboardList[i].GetTotalScore().ToString();
        }

        // left : 
        {
            nameText[0].text = DataClass.Instance.gameData.playerData.name;
            // Flag sprites load from Resources by code. The local code comes from SettingData and
            // the opponent's from vsPlayerData.
            flagImage[0].sprite = Resources.Load<Sprite>(string.Format("flag/tex-flag-{0}", SettingData.Instance.nationFlagCode));
        }

        // right :
        {
            nameText[1].text = DataClass.Instance.gameData.vsPlayerData.name;
            flagImage[1].sprite = Resources.Load<Sprite>(string.Format("flag/tex-flag-{0}", DataClass.Instance.gameData.vsPlayerData.flagCode));
        }
    }

}
