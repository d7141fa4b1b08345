/*
 * One row of the flag picker. Init stores the owning object and the slot's FlagCodeEnum index,
 * then sets the highlight, label and sprite from the enum name. UpdateUI refreshes only the
 * highlight against the saved flag code. The select button sends SelectFlag with the index back to
 * the owner.
 */
using UnityEngine;
using UnityEngine.UI;

public class FlagSelectSlot : MonoBehaviour {

	public GameObject selectBg;
	public Image flagImage;
    public Text flagText;
	private GameObject activator;
	private int flagNum;

	public void Init(GameObject _activator, int num) {
		this.activator = _activator;
		this.flagNum = num;

        var flagCode = ((FlagCodeEnum)flagNum).ToString();
        // Highlighted only when the enum name exactly equals the saved code, with case counted.
        selectBg.SetActive(flagCode == SettingData.Instance.nationFlagCode);
        if (flagNum == 0)
        {
            flagText.text = "-";
        }
        else
        {
            flagText.text = flagCode.ToUpper();
        }

        if(flagCode == "undefined")
        {
            // The format string has no placeholder, so flagCode is ignored and the transparent flag
            // sprite is loaded.
            flagImage.sprite = Resources.Load<Sprite>(string.Format("flag/tex-flag-trans",flagCode));
        }
        else
        {
            flagImage.sprite = Resources.Load<Sprite>(string.Format("flag/tex-flag-{0}", flagCode));
        }
	}
    public void UpdateUI()
    {
        var flagCode = ((FlagCodeEnum)flagNum).ToString();
        selectBg.SetActive(flagCode == SettingData.Instance.nationFlagCode);

    }

	public void ButtonAct_select() {
        // DontRequireReceiver means no error is raised if the owner has no SelectFlag.
        activator.SendMessage("SelectFlag", flagNum, SendMessageOptions.DontRequireReceiver);
	}
}
