/*
 * Singleton that tracks clay targets registered by ClayPoint. Each frame it pins an arrow to the
 * left or right canvas edge for each target that is horizontally off screen. Three parallel lists
 * hold each clay's object, transform and starting side. They are added to and removed from at the
 * same index, so the i-th clay always drives the i-th indicator.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClayIndicator : MonoBehaviour {
	public RectTransform[] indicator;
    private GameObject[] indicatorObj;
	public Transform[] indicatorDir;
	
	List<GameObject> clay;
	List<Transform> clayTransform;
	List<int> claySide;
	
	public static ClayIndicator Instance;
	
	void Awake() {
		clay = new List<GameObject>();
		clayTransform = new List<Transform>();
		claySide = new List<int>();
        
        indicatorObj = new GameObject[indicator.Length];
        for (int i = 0; i < indicator.Length; i++) {
            indicatorObj[i] = indicator[i].gameObject;
        }
        
		Instance = this;
	}
	
	RectTransform canvas;
	void OnEnable() {
		canvas = GameObject.FindGameObjectWithTag("UICanvas").GetComponent<RectTransform>();
		for (int i = 0; i < indicator.Length; i++) {
			indicatorObj[i].SetActive(false);
        }
	}
	
	public void SetClay(GameObject clayObject) {
		clay.Add(clayObject);
		clayTransform.Add(clayObject.transform);
		Vector3 vPos = DataClass.Instance.gameData.mainCam.WorldToViewportPoint(clayObject.transform.position);
		// Viewport x and y (0 to 1) become canvas units centred on the middle. For example, on a
		// 1000-wide canvas, viewport x 0.9 gives 900 - 500 = 400.
		Vector2 dPos = new Vector2(
			  vPos.x * canvas.sizeDelta.x - canvas.sizeDelta.x * 0.5f
			, vPos.y * canvas.sizeDelta.y - canvas.sizeDelta.y * 0.5f
		);
		// Side 0 means at or left of centre, and side 1 means right of it.
		claySide.Add((dPos.x <= 0)? 0 : 1);
	}
	
	public void RemoveClay(GameObject clayObject) {
		int index = clay.IndexOf(clayObject);
		if (index >= 0) {
			clay.RemoveAt(index);
			clayTransform.RemoveAt(index);
			claySide.RemoveAt(index);
		}
	}
	
	void Update() {
		for (int i = 0; i < clay.Count; i++) {
			Vector3 vPos = DataClass.Instance.gameData.mainCam.WorldToViewportPoint(clayTransform[i].position);
			Vector2 dPos = new Vector2(
				  vPos.x * canvas.sizeDelta.x - canvas.sizeDelta.x * 0.5f
				, vPos.y * canvas.sizeDelta.y - canvas.sizeDelta.y * 0.5f
			);
			// Only positions at or past half the canvas width count as off screen. For example, on
			// a 1000-wide canvas, dPos.x 520 pins the arrow at x 500, and negative values are
			// mirrored to -500.
			if (dPos.x >= canvas.sizeDelta.x * 0.5f || dPos.x <= -canvas.sizeDelta.x * 0.5f) {
                indicatorObj[i].SetActive(true);
				indicator[i].localScale = (dPos.x >= 0)? Vector3.one : new Vector3(-1, 1, 1);
				indicatorDir[i].localScale = (dPos.x >= 0)? Vector3.one : new Vector3(-1, 1, 1);
				if (dPos.x > 0) {
					indicator[i].anchoredPosition = new Vector2(canvas.sizeDelta.x * 0.5f, dPos.y);
				}
				else {
					indicator[i].anchoredPosition = new Vector2(-canvas.sizeDelta.x * 0.5f, dPos.y);
				}
			}
			else indicatorObj[i].SetActive(false);
		}
		
		// Indicators with no matching clay are hidden.
		for (int i = clay.Count; i < indicator.Length; i++) {
			indicatorObj[i].gameObject.SetActive(false);
		}
	}
}
