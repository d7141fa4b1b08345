/*
 * Button that sends the GameControl PlayMaker FSM back to its previous state.
 */
using UnityEngine;

public class PMButtonToBack : DCButtonToAction {
	public string	fsmObjName;
	
	public PMButtonToBack() {
	}
	
	public override void ButtonAct() {
		GameControl.Instance.fsm.Fsm.GotoPreviousState();
	}
}
