/*
 * Drives a particle system's emission rate, start speed and start size from animation curves, each
 * sampled at the seconds elapsed since the last enable. Each curve is applied only while its
 * matching dontUse flag is false.
 */
using UnityEngine;

public class DCParticleRateAnim : MonoBehaviour {

	public ParticleSystem ptc;
	public AnimationCurve rateCrv;
	public AnimationCurve speedCrv;
	public AnimationCurve sizeCrv;


	public bool reset;
	public bool dontUseRate=true;
	public bool dontUseSpeed=true;
	public bool dontUseSize=true;
	float startTime;
	// Use this for initialization
	void Awake () {
		if(ptc==null){
			ptc = gameObject.GetComponent<ParticleSystem>();
		}
	}
	void OnEnable(){
		if(reset){
			ptc.Clear();
		}
		// Curve time restarts from zero on every enable, with reset also clearing live particles
		// first.
		startTime = Time.time;
	}

	// Update is called once per frame
	void Update () {
		if(!dontUseRate){
			float nowVal = rateCrv.Evaluate(Time.time-startTime);
			ptc.emissionRate = nowVal;
		}
		if(!dontUseSpeed){
			float nowVal = speedCrv.Evaluate(Time.time-startTime);
			ptc.startSpeed = nowVal;
		}
		if(!dontUseSize){
			float nowVal = sizeCrv.Evaluate(Time.time-startTime);
			ptc.startSize = nowVal;
		}
	}
}
