/*
 * Sets a Rigidbody's drag and angular drag on enable, then replaces them once after time seconds
 * of game time. A negative value leaves that setting unchanged.
 */
using UnityEngine;

public class DCAddDragByTime : MonoBehaviour {
	public float initDrag;
	public float initAngularDrag;
	public float drag;
	public float angularDrag;
	public float time;

	private float endTime;
	private bool isSetted;

	void OnEnable (){
		if(0 <= initDrag){
			GetComponent<Rigidbody>().drag = initDrag;
		}
		if(0 <= initAngularDrag){
			GetComponent<Rigidbody>().angularDrag = initAngularDrag;
		}
		isSetted = false;
		// The deadline restarts on every enable.
		endTime = Time.time + time;
	}

	void Update () {
		if(isSetted) return;
		if(Time.time <= endTime)return;

		if(0 <= drag){
			GetComponent<Rigidbody>().drag = drag;
		}
		if(0 <= angularDrag){
			GetComponent<Rigidbody>().angularDrag = angularDrag;
		}
		isSetted = true;
	}
}
