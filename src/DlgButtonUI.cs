using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The "pause" prefab GameControl opens as the exit dialog. A press, or the ButtonActSelect
/// message GameControl sends on back, hands the button's index to onSelect and closes the dialog.
/// The other dialogs build on it.
/// </summary>
public class DlgButtonUI : MonoBehaviour {

	public Button[] buttons;

	System.Action<int> onSelect;

	public void Init(System.Action<int> onSelect) {
		this.onSelect = onSelect;
		for (int i = 0; i < buttons.Length; i++) {
			int num = i;
			buttons[i].onClick.AddListener(() => ButtonActSelect(num));
		}
	}

	public void ButtonActSelect(int num) {
		System.Action<int> action = onSelect;
		onSelect = null;
		Destroy(gameObject);
		if (action != null)
			action(num);
	}
}
