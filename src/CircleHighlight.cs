/*
 * Scales two bones by score, and each frame blinks the shared material's _Color between two colors
 * along a curve timed from OnEnable.
 */
using UnityEngine;

public class CircleHighlight : MonoBehaviour {

	public Vector2[] circleScale;
	public Transform outterBone;
	public Transform innerBone;

	public Color color1;
	public Color color2;
	public AnimationCurve blinkCurve;

	float startTime = 0;

	public Renderer render;
	Material mat;
	
	void OnEnable() {
		startTime = Time.time;
		mat = render.sharedMaterial;
	}

	public void UpdateCircle(int score) {
		// Score 1 uses entry 0, and out-of-range scores clamp to the ends. The x value scales the
		// outer bone and y the inner.
		outterBone.localScale = Vector3.one * circleScale[Mathf.Clamp(score - 1, 0, circleScale.Length - 1)].x;
		innerBone.localScale = Vector3.one * circleScale[Mathf.Clamp(score - 1, 0, circleScale.Length - 1)].y;
	}

	void Update () {
		float val = blinkCurve.Evaluate(Time.time - startTime);

		mat.SetColor("_Color", Color.Lerp(color1, color2, val));
	}
}
