/*
 * Blends a sprite's color from startColor to endColor by a curve of seconds since enable.
 * OnRefresh restarts that clock and applies the first value at once.
 */
using UnityEngine;

public class DCSpriteColorAnim : MonoBehaviour {

	public SpriteRenderer img;
	
	public AnimationCurve animCurve;
	
	public Color startColor;
	public Color endColor;
	
	float startTime;
	void OnEnable(){
		startTime = Time.time;
		if(img==null){
			img = gameObject.GetComponent<SpriteRenderer>();
		}
	}
	
	void Update () {
		img.color = Color.Lerp(startColor, endColor, animCurve.Evaluate(Time.time-startTime));
	}
	
	public void OnRefresh(){
		startTime = Time.time;
		img.color = Color.Lerp(startColor, endColor, animCurve.Evaluate(Time.time-startTime));
	}
}
