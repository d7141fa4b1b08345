/*
 * Base gauge: Update passes the frame time to the virtual UpdateCircle, and OnEnable calls SetUI,
 * then sets the old fill and color to -1.
 */
using UnityEngine;

public class CircleGauge : MonoBehaviour {

	[System.NonSerialized]
	public float oldfill, oldcolor;
	public float fillAmt = 1, colorAmt = 1;
	public Color colorStart = Color.white, colorEnd = Color.red;
	
	void OnEnable() {
		SetUI();
		oldfill = -1;
		oldcolor = -1;
	}
	
	void Update() {
		UpdateCircle(Time.deltaTime);
	}
	
	public virtual void UpdateCircle(float time) {}
	public virtual void SetUI() {}
}
