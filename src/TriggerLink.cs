/*
 * Forwards TargetHit to targetControl as an OnMouseDown message.
 */
using UnityEngine;

public class TriggerLink : MonoBehaviour {
    public GameObject targetControl;
	public void TargetHit(){
        targetControl.SendMessage("OnMouseDown");
    }
}
