using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The "dlg" prefab: a title, an icon, a message and up to two buttons. A button shows only when
/// its label is given. A press (or the ButtonActSelect message GameControl sends on back) hands
/// the button's index to onSelect, 0 for the first, and closes the dialog.
/// </summary>
public class Dialogue : DlgButtonUI {

	public Text titleText;
	public Image iconImage;
	public Text messageText;
	public Text[] buttonTexts;

	// The last three arguments are left at their defaults by every caller and nothing reads them.
	public void Init(string title, Sprite icon, string message, string button0, string button1, System.Action<int> onSelect = null, bool option = false, string option1 = "", string option2 = "") {
		Init(onSelect);
		titleText.text = title;
		messageText.text = message;
		iconImage.gameObject.SetActive(icon != null);
		iconImage.sprite = icon;

		string[] labels = { button0, button1 };
		for (int i = 0; i < buttons.Length; i++) {
			buttons[i].gameObject.SetActive(!string.IsNullOrEmpty(labels[i]));
			buttonTexts[i].text = labels[i];
		}
	}
}
