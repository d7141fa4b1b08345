/*
 * Spins the scene skybox by writing a curve's value into its rotation property every frame, with
 * the curve sampled at the seconds elapsed since the component was last enabled.
 */
using UnityEngine;

public class SkyBoxRotation : MonoBehaviour 
{
	public AnimationCurve rotCurve;
	Material skyboxMat;
	float startTime;
	
	void OnEnable()
	{
		skyboxMat = RenderSettings.skybox;
		startTime = Time.time;
	}
	
	void Update () 
	{
		skyboxMat.SetFloat("_Rotation", rotCurve.Evaluate(Time.time - startTime));
	}
}
