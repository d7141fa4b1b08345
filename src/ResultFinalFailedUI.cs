/*
 * Shows the final-round failure title on each enable, using the recent stage number divided by
 * matchSize plus one as the round number, and sends EXIT_GAME on back.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultFinalFailedUI : MonoBehaviour
{
    public Text titleText;
    
    void OnEnable()
    {
        UpdateUI();
    }
    void UpdateUI()
    {
        titleText.text = string.Format("{0} {1}", Localization.Get("finalRound"), (DataClass.Instance.userData.GetRecentStageNum() / DCConst.matchSize + 1)); 
    }
    #region event listeners
    public void BackEvent()
    {
        GameControl.Instance.fsm.SendEvent("EXIT_GAME");
    }
    #endregion
}
