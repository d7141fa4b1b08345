/*
 * Button action that calls the method named by message through SendMessage on this object, on
 * targetObject and on an object looked up by name. It passes arg only when arg is non-empty, and
 * then runs the base action.
 */
using UnityEngine;

	public class DCButtonToMessage : DCButtonToAction {
	public bool messageToSelf;
	public GameObject targetObject;
	public string targetObjectName;
	public string message;
	public string arg;
	
	public override void ButtonAct() {
		// An empty message skips everything, including base.ButtonAct.
		if (string.IsNullOrEmpty(message)) return;

		if (string.IsNullOrEmpty(arg)) {
			// DontRequireReceiver lets a receiver that lacks the method ignore the call instead of
			// logging an error.
			if (messageToSelf) gameObject.SendMessage(message, SendMessageOptions.DontRequireReceiver);
			if (targetObject != null) targetObject.SendMessage(message, SendMessageOptions.DontRequireReceiver);
			if (!string.IsNullOrEmpty(targetObjectName)) GameObjectProvider.Instance.GetObject(targetObjectName).SendMessage(message, SendMessageOptions.DontRequireReceiver);
		} else {
			if (messageToSelf) gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
			if (targetObject != null) targetObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
			if (!string.IsNullOrEmpty(targetObjectName)) GameObjectProvider.Instance.GetObject(targetObjectName).SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
		}
		
		base.ButtonAct();
	}
	
}
