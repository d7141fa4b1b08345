/*
 * Turns the first touch, or the left mouse button in the editor, into begin, move and end
 * callbacks. Positions are converted by camUI at its near clip plane. touchStart makes moves and
 * ends fire only after a begin. If every finger lifts without an Ended phase being seen, an end is
 * still reported at Vector2.zero.
 */
using UnityEngine;

public class TouchHandler : MonoBehaviour {
	/// <summary>
	/// Set in Awake, so the last TouchHandler to wake is the one reached through Instance.
	/// </summary>
	public static TouchHandler Instance;
	private bool touchStart = false;
	public Camera camUI;

	Vector2 touchPos;
	Vector2 dragPos;

	public DCAction<Vector2> OnTouchBegin;
	public DCAction<Vector2> OnTouchMove;
	public DCAction<Vector2> OnTouchEnd;

	void Awake () {
		Instance = this;
	}

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		if (Application.isEditor) {
			if (Input.GetMouseButtonDown (0) && !touchStart) {
				touchStart = true;
				StartTouch (camUI.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, camUI.nearClipPlane)));
			} else if (Input.GetMouseButton (0) && touchStart) {
				DragTouch (camUI.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, camUI.nearClipPlane)));
			} else if (Input.GetMouseButtonUp (0) && touchStart) {
				touchStart = false;
				EndTouch (camUI.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, camUI.nearClipPlane)));
			}

		} else {
			if (Input.touchCount > 0) {
				// Began starts a gesture even if touchStart is already set, so the previous
				// gesture then gets no end.
				if (Input.touches [0].phase == TouchPhase.Began) {
					touchStart = true;
					StartTouch (camUI.ScreenToWorldPoint (new Vector3 (Input.touches [0].position.x, Input.touches [0].position.y, camUI.nearClipPlane)));
				} else if (Input.touches [0].phase == TouchPhase.Moved && touchStart) {
					DragTouch (camUI.ScreenToWorldPoint (new Vector3 (Input.touches [0].position.x, Input.touches [0].position.y, camUI.nearClipPlane)));
				} else if (Input.touches [0].phase == TouchPhase.Ended && touchStart) {
					touchStart = false;
					EndTouch (camUI.ScreenToWorldPoint (new Vector3 (Input.touches [0].position.x, Input.touches [0].position.y, camUI.nearClipPlane)));
				}
			} else {
				// This catches gestures whose last phase was skipped above, such as Canceled, on
				// the first frame with no touches.
				if (touchStart) {
					touchStart = false;
					EndTouch (Vector2.zero);

				}
			}
		}
	}



	void StartTouch (Vector2 pos) {
		touchPos = pos;
		OnTouchBegin.doAction (pos);
	}
	void DragTouch (Vector2 pos) {
		dragPos = pos;
		OnTouchMove.doAction (pos);
	}
	void EndTouch (Vector2 pos) {
		OnTouchEnd.doAction (pos);
	}
}
