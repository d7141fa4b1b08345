/*
 * Puts the target back in its cached local pose on each enable. After startDelay seconds it tweens
 * once with iTween to a random local point inside the box spanned by minRange and maxRange.
 * Disabling stops the tween.
 */
using UnityEngine;

public class DCRandomMoveToPoint : MonoBehaviour {

	Vector3 posCache;
	Quaternion rotCache;
	public GameObject target;
	public Vector3 minRange;
	public Vector3 maxRange;
	public float speed;
	public iTween.EaseType easetype;
	public float startDelay;

	float startTime;

	void Awake () {
		if(target==null){
			target = gameObject;
		}
		// The pose captured in Awake is the one every enable restores, so each run starts from the
		// same place.
		posCache = target.transform.localPosition;
		rotCache = target.transform.localRotation;
	}
	void OnEnable(){
		Init();
		startTime =Time.time;
	}
	void Init(){
		target.transform.localPosition = posCache;
		target.transform.localRotation = rotCache;
	}
	
	void OnDisable(){
		iTween.Stop(target);
	}
	void StartMove(){
		iTween.MoveTo (target, iTween.Hash (	"islocal", true,
		                               	 	 "position", new Vector3(Random.Range(minRange.x,maxRange.x),
			                                                                        Random.Range(minRange.y,maxRange.y),
		      	                                                                Random.Range(minRange.z,maxRange.z)),
		                                     "speed", speed,
		                                  "easetype", easetype ));

	}

	// Update is called once per frame
	void Update () {
		if(startTime>=0 && Time.time>startTime+startDelay){
			// A startTime of -1 fails the check from then on, so the move starts once per enable.
			startTime=-1;
			StartMove();
		}
	}
}
