/*
 * Message popup: Init sets the text and a sound name, and PopSound plays that sound, falling back
 * to "uiPop" when none was given.
 */
using UnityEngine;
using UnityEngine.UI;

public class MsgSimpleText : MonoBehaviour {

	public Text msgText;
	private string popSound;

	public void PopSound() {
		if ( ! string.IsNullOrEmpty(popSound)) {
			DCUtility.soundPopAtOrigin(popSound, false);
		} else {
			DCUtility.soundPopAtOrigin("uiPop", false);
		}
	}

	public void Init(string msg, string soundName = "") {
		msgText.text = msg;
		popSound = soundName;
	}
}
