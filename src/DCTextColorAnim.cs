/*
 * Fades a UI Text's color between startColor and endColor by evaluating animCurve at the seconds
 * elapsed since enable. With ignoreTimeScale set, it uses real time, so a zero time scale does not
 * freeze it.
 */
using UnityEngine;
public class DCTextColorAnim : MonoBehaviour {

	public UnityEngine.UI.Text text;
	public AnimationCurve animCurve;
	public Color startColor;
	public Color endColor;	
	private float startTime;
	public bool ignoreTimeScale;
	
	void OnEnable()
	{
		startTime = ignoreTimeScale ? Time.realtimeSinceStartup : Time.time;
		if (text == null) {text = gameObject.GetComponent<UnityEngine.UI.Text>();}
	}
	void Update()
	{
		text.color = Color.Lerp(startColor,endColor,animCurve.Evaluate(((ignoreTimeScale ? Time.realtimeSinceStartup : Time.time) - startTime)));
	}
	
	public void OnRefresh()
	{
		// Resetting startTime restarts the animation, and evaluating at zero elapsed applies the
		// curve's starting color immediately.
		startTime = ignoreTimeScale ? Time.realtimeSinceStartup : Time.time;
		text.color = Color.Lerp(startColor,endColor,animCurve.Evaluate(((ignoreTimeScale ? Time.realtimeSinceStartup : Time.time) - startTime)));
	}
}
