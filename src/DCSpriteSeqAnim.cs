/*
 * Steps through spriteSeq, with a curve of seconds since enable choosing the frame, where 0..1
 * spans the sequence.
 */
using UnityEngine;

public class DCSpriteSeqAnim : MonoBehaviour {

	public Sprite[] spriteSeq;
	public AnimationCurve animCurve;
	public bool randomStart;
	
	public SpriteRenderer sprite;
	
	float startTime;
	void OnEnable(){
		startTime = Time.time;
		if(randomStart){
			startTime += Random.Range(0, animCurve[animCurve.length-1].time);
		}
	}
	
	void Update () {
		float val = animCurve.Evaluate(Time.time-startTime);
		// Example: 4 sprites and value 0.6 give floor(2.4) = 2. Values at or beyond 1 clamp to the
		// last frame.
		sprite.sprite = spriteSeq[Mathf.Clamp(Mathf.FloorToInt(val * spriteSeq.Length), 0, spriteSeq.Length - 1)];
	}
}
