using UnityEngine;

/// <summary>
/// Aiming controller of a match. A touch inside the aim area starts aiming (the match graph's
/// AIMSTART), drags move the reticle that TrackingAimPoint follows and the release fires. The
/// reticle moves by the drag times SettingData's sensitivity and stays inside the move area.
/// </summary>
public class GunControl : MonoBehaviour
{
	public static GunControl Instance;

	public DCGameStyle gameStyle;
	public RectTransform aimPoint;

	// Corners handed by LimitAllArea, id 0 top-left and 1 bottom-right: the touch area in UI
	// camera space and the reticle's area in anchored positions.
	Vector2[] limitAllArea = new Vector2[2];
	Vector2[] limitMoveArea = new Vector2[2];

	Vector2 lastTouchPos;
	bool isReady = false;
	bool isAim = false;

	void Awake()
	{
		Instance = this;
	}

	void OnEnable()
	{
		if (DataClass.Instance == null || !StartFlag.isStart) return;

		GameData gameData = DataClass.Instance.gameData;
		gameStyle = gameData.selectedGameMode == DCGameMode.ShotGun ? DCGameStyle.ShotGun : gameData.selectedGameMode == DCGameMode.AirPistol ? DCGameStyle.AirPistol : DCGameStyle.AirGun;
		if (gameData.gameType == GameData.GameType.singleGame && DataClass.Instance.GetStageType() == 1)
			gameStyle = DCGameStyle.Bonus;
	}

	void Start()
	{
		TouchHandler.Instance.OnTouchBegin.OnAction += TouchBegin;
		TouchHandler.Instance.OnTouchMove.OnAction += TouchMove;
		TouchHandler.Instance.OnTouchEnd.OnAction += TouchEnd;
	}

	void OnDestroy()
	{
		if (TouchHandler.Instance == null) return;

		TouchHandler.Instance.OnTouchBegin.OnAction -= TouchBegin;
		TouchHandler.Instance.OnTouchMove.OnAction -= TouchMove;
		TouchHandler.Instance.OnTouchEnd.OnAction -= TouchEnd;
	}

	public void SetLimitAllArea(int id, Vector2 pos)
	{
		limitAllArea[id] = pos;
	}

	public void SetlimitMoveArea(int id, Vector2 pos)
	{
		limitMoveArea[id] = pos;
	}

	/// <summary>
	/// Centres the reticle and lets the next touch aim a new shot.
	/// </summary>
	public void InitAim()
	{
		aimPoint.anchoredPosition = Vector2.zero;
		isReady = true;
		isAim = false;
	}

	public void ResetGun()
	{
		isReady = false;
		isAim = false;
	}

	void TouchBegin(Vector2 pos)
	{
		if (!isReady || isAim || pos.x < limitAllArea[0].x || pos.x > limitAllArea[1].x || pos.y > limitAllArea[0].y || pos.y < limitAllArea[1].y)
			return;

		isAim = true;
		lastTouchPos = pos;
		SubGameControl.Instance.fsm.SendEvent("AIMSTART");
	}

	void TouchMove(Vector2 pos)
	{
		if (!isAim) return;

		// The drag is in UI camera units; the canvas scale turns it into anchored units.
		Vector2 move = aimPoint.anchoredPosition + (pos - lastTouchPos) * SettingData.Instance.sensitive / aimPoint.lossyScale.x;
		lastTouchPos = pos;
		aimPoint.anchoredPosition = new Vector2(Mathf.Clamp(move.x, limitMoveArea[0].x, limitMoveArea[1].x), Mathf.Clamp(move.y, limitMoveArea[1].y, limitMoveArea[0].y));
	}

	void TouchEnd(Vector2 pos)
	{
		if (!isAim) return;

		isAim = false;
		// Only the bonus stage shoots again without a new InitAim.
		isReady = gameStyle == DCGameStyle.Bonus;
		SubGameControl.Instance.GameFire();
	}
}
