/*
 * Moves a RectTransform's anchored position from pos1 toward pos2 as animCurve, evaluated at
 * seconds since enable, goes from 0 to 1. Lerp clamps curve values outside 0..1.
 */
using UnityEngine;
using UnityEngine.UI;

public class DCAnchorPositionAnim : MonoBehaviour {
    public Vector3 pos1;
    public Vector3 pos2;
    public RectTransform targetObject;
    public AnimationCurve animCurve;

    private RectTransform myTransform;
    private float startTime;

    // Use this for initialization
    void Awake () {
        // Falls back to this object's own transform; the cast yields null if that is not a
        // RectTransform.
        if (targetObject == null)targetObject = transform as RectTransform;        
    }
	
    private void OnEnable() {
        startTime = Time.time;
        targetObject.anchoredPosition3D = Vector3.Lerp(pos1, pos2, animCurve.Evaluate(Time.time - startTime));
    }

	// Update is called once per frame
	void Update () {
        targetObject.anchoredPosition3D = Vector3.Lerp(pos1, pos2, animCurve.Evaluate(Time.time - startTime));
    }
}
