/*
 * Shows the versus step banner on enable, once DataClass exists and StartFlag.isStart is set.
 * IsShootOffMode picks the colors, the localized label and the shot line.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class VSStepUI : MonoBehaviour
{

    public Text shotCountText;
    public Text readyText;

    public Image bgImage;

    public Color normalColor;
    public Color shootOffColor;

    public Color normalTextColor;
    public Color shootOffTextColor;

    void OnEnable()
    {
        if (StartFlag.isStart == false || DataClass.Instance == null)
        {
            return;
        }

        UpdateUI();
    }

    void UpdateUI()
    {
        GameData gameData = DataClass.Instance.gameData;

        bgImage.color = gameData.IsShootOffMode ? shootOffColor : normalColor;
        readyText.text = Localization.Get(gameData.IsShootOffMode ? "shootOff" : "ready");

        shotCountText.color = gameData.IsShootOffMode ? shootOffTextColor : normalTextColor;

        if (gameData.IsShootOffMode)
        {
            // Adds 1 to currentShotCount before showing it, so a count of 0 reads SHOT 1.
            shotCountText.text = string.Format("SHOT<size=80><color=#FFee55> {0}</color></size>", DataClass.Instance.gameData.currentShotCount + 1);
        }
        else
        {
            shotCountText.text = string.Format("BATTLE");
        }

    }
}
