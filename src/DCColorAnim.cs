/*
 * Animates an Image's color from startColor toward endColor along animCurve, timed from the last
 * enable or OnRefresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class DCColorAnim : MonoBehaviour {

	public Image img;
	public AnimationCurve animCurve;
	public Color startColor;
	public Color endColor;
	
	private float startTime;
	
	void OnEnable () {
		
		startTime = Time.time;
		
		if (img == null) img = gameObject.GetComponent<Image>(); 
	}
	
	// Update is called once per frame
	void Update () {

		// The curve is read at the seconds elapsed since startTime, and Color.Lerp clamps the
		// curve value to 0..1, so values past the ends hold.
		img.color = Color.Lerp(startColor, endColor, animCurve.Evaluate( Time.time - startTime ) );
		
	}

	public void OnRefresh () {
		startTime = Time.time;
		img.color = Color.Lerp(startColor, endColor, animCurve.Evaluate( Time.time - startTime ) );
	}
}
