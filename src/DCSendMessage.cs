/*
 * Forwards a named message to target, and no error is raised if nothing receives it.
 */
using UnityEngine;

public class DCSendMessage : MonoBehaviour {
	public GameObject target;
	public void SendMessageToTarget(string msg){
		target.SendMessage(msg, SendMessageOptions.DontRequireReceiver);
	}
}
