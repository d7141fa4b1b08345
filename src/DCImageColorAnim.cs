/*
 * Blends a UI Image from startColor to endColor by a curve sampled at seconds since enable, in
 * unscaled time when ignoreTimeScale is set.
 */
using UnityEngine;
using UnityEngine.UI;
public class DCImageColorAnim : MonoBehaviour 
{
	public Image img;
	public AnimationCurve animCurve;
	public Color startColor,endColor;
	private float startTime;
	public bool ignoreTimeScale;
	
	void OnEnable()
	{
		startTime = ignoreTimeScale?Time.realtimeSinceStartup:Time.time;
		if (img==null)
		{
			img = gameObject.GetComponent<Image>();
		}
	}
	void Update () 
	{
		img.color = Color.Lerp(startColor,endColor,animCurve.Evaluate((ignoreTimeScale?Time.realtimeSinceStartup:Time.time)-startTime));
	}

	public void OnRefresh()
	{
		// Restarting the clock makes the curve read at 0, so its start colour applies at once.
		startTime = ignoreTimeScale?Time.realtimeSinceStartup:Time.time;
		img.color = Color.Lerp(startColor,endColor,animCurve.Evaluate((ignoreTimeScale?Time.realtimeSinceStartup:Time.time)-startTime));

	}
}
