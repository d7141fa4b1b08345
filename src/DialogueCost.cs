using UnityEngine;

/// <summary>
/// The "dlgCost" prefab: a Dialogue that also shows what the choice costs.
/// </summary>
public class DialogueCost : Dialogue {

	public DCCostControl costControl;

	public void Init(string title, Sprite icon, string message, string button0, string button1, DCCost cost, System.Action<int> onSelect, bool option) {
		base.Init(title, icon, message, button0, button1, onSelect, option);
		costControl.Cost = cost;
	}
}
