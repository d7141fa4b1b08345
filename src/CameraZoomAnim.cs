using UnityEngine;

/// <summary>
/// Added to the player's camera: ZoomIn narrows the field of view to zoomFov over zoomTime (the
/// scope view), ZoomOut returns to the view the camera had.
/// </summary>
public class CameraZoomAnim : MonoBehaviour
{
	public float zoomFov = 15f;
	public float zoomTime = 0.2f;

	Camera cam;
	float normalFov;
	float fromFov;
	float toFov;
	float elapsed;
	bool isZooming;

	void Awake()
	{
		cam = GetComponent<Camera>();
		normalFov = cam.fieldOfView;
	}

	public void ZoomIn()
	{
		StartZoom(zoomFov);
	}

	public void ZoomOut()
	{
		StartZoom(normalFov);
	}

	void StartZoom(float fov)
	{
		fromFov = cam.fieldOfView;
		toFov = fov;
		elapsed = 0;
		isZooming = true;
	}

	void Update()
	{
		if (!isZooming) return;

		elapsed += Time.deltaTime;
		cam.fieldOfView = Mathf.Lerp(fromFov, toFov, elapsed / zoomTime);
		isZooming = elapsed < zoomTime;
	}
}
