/*
 * Button action that asks tabSelect to select tab number selectNum.
 */
using UnityEngine;

public class DCButtonToTabSelect : DCButtonToAction {
	public DCTab tabSelect;
	public int selectNum;
	
	public override void ButtonAct () {
		tabSelect.TabSelect(selectNum);
	}

}
