/*
 * Logs a fixed message whenever this component is disabled.
 */
using UnityEngine;

public class OnDisableDebuger : MonoBehaviour {
	public OnDisableDebuger() {
	}
	
	void OnDisable() {
		Debug.Log("break!");
	}
}
