/*
 * Shows tipAnchor only while its button is held, and hides it whenever enabled or disabled.
 */
using UnityEngine;

public class ToolTipUI : MonoBehaviour {
	public GameObject tipAnchor;
	void OnEnable () {
		tipAnchor.SetActive(false);
	}

	void OnDisable(){
		tipAnchor.SetActive(false);
	}

	public void ButtonAct_Press() {
		tipAnchor.SetActive(true);
	}

	public void ButtonAct_Release() {
		tipAnchor.SetActive(false);
	}
}
