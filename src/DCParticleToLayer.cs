/*
 * Sets the particle system's renderer sorting layer on every enable, defaulting to the particle
 * system on this object.
 */
using UnityEngine;

public class DCParticleToLayer : MonoBehaviour {

	public ParticleSystem ptcSystem;

	public string sortingLayerName;

	void Awake () {
		if(ptcSystem==null){
			ptcSystem = gameObject.GetComponent<ParticleSystem>();
		}
	}
	void OnEnable(){
		ptcSystem.GetComponent<Renderer>().sortingLayerName = sortingLayerName;
	}
}
