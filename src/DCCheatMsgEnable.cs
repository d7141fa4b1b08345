/*
 * Switches obj off whenever this object is enabled; obj must be assigned.
 */
using UnityEngine;

public class DCCheatMsgEnable : MonoBehaviour {
	public GameObject obj;
	private void OnEnable() {
		obj.SetActive(false);
	}
}
