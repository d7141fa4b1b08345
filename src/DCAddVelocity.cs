/*
 * Pushes a Rigidbody with power as a force in local or world axes. It pushes once on enable, after
 * zeroing velocity if asked, and again every frame, scaled by smoothed frame time, when everyframe
 * is set.
 */
using UnityEngine;

public class DCAddVelocity : MonoBehaviour {
	public bool initVelocity;
	public bool isLocal;
	public Vector3 power;
	public bool everyframe;
	
	void OnEnable (){
		if(initVelocity){
			GetComponent<Rigidbody>().velocity = Vector3.zero;
		}

		if(isLocal){
			GetComponent<Rigidbody>().AddRelativeForce(power);
		}else{
			GetComponent<Rigidbody>().AddForce(power);
		}
	}

	void Update () {
		if(!everyframe)return;
		if(isLocal){
			GetComponent<Rigidbody>().AddRelativeForce(power * Time.smoothDeltaTime);
		}else{
			GetComponent<Rigidbody>().AddForce(power * Time.smoothDeltaTime);
		}
	}
}
