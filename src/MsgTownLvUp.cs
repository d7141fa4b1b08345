/*
 * Level-up popup: Init picks the name and image tab by type and shows the level, and PopSound
 * plays "levelUp".
 */
using UnityUI = UnityEngine.UI;
using UnityEngine;

public class MsgTownLvUp : MonoBehaviour {
	public DCTab	nameTab;
	public DCTab	imageTab;
	public UnityUI.Text	levelupText;
	
	public void PopSound() {
		DCUtility.soundPopAtOrigin("levelUp", false);
	}
	
	public void Init(int type, int level) {
		nameTab.TabSelect(type);
		imageTab.TabSelect(type);
		// The level is zero-based here, so 0 shows "Lv1".
		levelupText.text = string.Format("Lv{0}", level + 1);
	}
}
