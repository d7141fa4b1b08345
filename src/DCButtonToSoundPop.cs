/*
 * Button action that plays the sound named soundName through DCUtility.soundPopAtOrigin.
 */
using UnityEngine;

	public class DCButtonToSoundPop : DCButtonToAction {
	public string soundName;
	public override void ButtonAct() {
		DCUtility.soundPopAtOrigin(soundName);
	}
}
