/*
 * When enabled, reports a pointer's world position and a movement-limit corner to GunControl under
 * this component's id.
 */
using UnityEngine;

public class LimitAllArea : MonoBehaviour {

	public RectTransform pointer;

	public Camera cam;

	public int id;
	private float currentHeight, currentWidth;
	private Vector2 defaultScreenSize = new Vector2(768f, 1360f);

	void Awake(){
		cam = GameObject.FindWithTag("UICamera").GetComponent<Camera>();

		// Takes half of the larger of the reference size and the screen scaled to it: on
		// 1080x1920, height is max(1360, 1365.3)*0.5 = 682.7 and width is max(768, 765)*0.5 = 384.
		currentHeight = Mathf.Max(defaultScreenSize.y, (defaultScreenSize.x / Screen.width) * Screen.height) * 0.5f;
		currentWidth = Mathf.Max(defaultScreenSize.x, (defaultScreenSize.y * Screen.width / Screen.height)) * 0.5f;
	}

	void OnEnable () {
		Vector2 pivotPos = GetPosition(pointer.position);
		GunControl.Instance.SetLimitAllArea(id, pivotPos);
		// Id 0 puts its limit half a width left of and half a height above the pointer; any other
		// id puts it the opposite way.
		if(id == 0){
			Vector2 moveLimit = new Vector2(pointer.anchoredPosition.x - currentWidth, pointer.anchoredPosition.y + currentHeight);
			GunControl.Instance.SetlimitMoveArea(id, moveLimit);
		}else{
			Vector2 moveLimit = new Vector2(pointer.anchoredPosition.x + currentWidth, pointer.anchoredPosition.y - currentHeight);
			GunControl.Instance.SetlimitMoveArea(id, moveLimit);
		}
	}
	
	Vector2 GetPosition(Vector3 pos){
		Vector3 screenPosition = cam.WorldToScreenPoint(pos);
		screenPosition.z = cam.nearClipPlane;
		return cam.ScreenToWorldPoint(screenPosition);
	}
	
}
