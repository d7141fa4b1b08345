/*
 * Sets a Rigidbody's drag values when enabled, then swaps in the second pair once the position is
 * within tolerance of the target on every selected axis, in local or world space.
 */
using UnityEngine;

public class DCAddDrag : MonoBehaviour {
	public float initDrag;
	public float initAngularDrag;
	public float drag;
	public float angularDrag;
	public bool isLocal;
	public bool useX;
	public bool useY;
	public bool useZ;
	public float posX;
	public float posY;
	public float posZ;
    public float tolerance;

	private bool isSetted;

	void OnEnable (){
		// A negative value leaves that drag setting unchanged; the same rule holds for all four
		// drag fields.
		if(0 <= initDrag){
			GetComponent<Rigidbody>().drag = initDrag;
		}
		if(0 <= initAngularDrag){
			GetComponent<Rigidbody>().angularDrag = initAngularDrag;
		}
		// With no axis selected, the switch counts as already done, so only the initial values
		// ever apply.
		isSetted = !useX && !useY && !useZ;
	}

	void Update () {
		if(isSetted) return;
		Vector3 vct = isLocal? transform.localPosition: transform.position;
		if(useX && Mathf.Abs(vct.x - posX) >= tolerance) return;
		if(useY && Mathf.Abs(vct.y - posY) >= tolerance) return;
		if(useZ && Mathf.Abs(vct.z - posZ) >= tolerance) return;
		if(0 <= drag){
			GetComponent<Rigidbody>().drag = drag;
		}
		if(0 <= angularDrag){
			GetComponent<Rigidbody>().angularDrag = angularDrag;
		}
		isSetted = true;
	}
}
