/*
 * Minimal DCObject: Startup activates the object and plays its Animation if it has one, and Quit
 * deactivates it.
 */
using UnityEngine;

public class DCSimpleObject : DCObject {

	public override void Startup(){
		gameObject.SetActive(true);
		if(gameObject.GetComponent<Animation>()!=null){
			gameObject.GetComponent<Animation>().Play();
		}
	}
	public override void Quit(){
		gameObject.SetActive(false);
	}
}
