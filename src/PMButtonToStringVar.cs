/*
 * Button that finds a PlayMaker FSM by object name and sets its named string variable to varValue.
 */
using UnityEngine;

public class PMButtonToStringVar : DCButtonToAction {
	public string	fsmObjName;
	public string	varName;
	public string	varValue;

	public PMButtonToStringVar() {
	}
	
	public override void ButtonAct() {
		PlayMakerFSM fsm = GameObjectProvider.Instance.GetFSM(fsmObjName);
		fsm.FsmVariables.GetFsmString(varName).Value = varValue;
	}
}
