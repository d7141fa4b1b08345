/*
 * Adds its GameObject to ClayIndicator on enable and removes it on disable, when an indicator
 * exists.
 */
using UnityEngine;

public class ClayPoint : MonoBehaviour {
	void OnEnable() {
        if (ClayIndicator.Instance == null)
            return;
		ClayIndicator.Instance.SetClay(gameObject);
	}
	
	void OnDisable() {
        if (ClayIndicator.Instance == null)
            return;
		ClayIndicator.Instance.RemoveClay(gameObject);
	}
}
