/*
 * Sets the shared isLoadingPage flag while this component is enabled and clears it on disable.
 */
using UnityEngine;

public class LoadingEvent : MonoBehaviour {

	void OnEnable() {
		DataClass.Instance.gameData.isLoadingPage = true;
	}

	void OnDisable() {
		DataClass.Instance.gameData.isLoadingPage = false;
	}
}
