/*
 * Drives one shooting target. It scales the target from season, stage number and the zoom boost,
 * shows or hides a special-score highlight from mission data, and moves it back and forth each
 * frame along x, y or both. The public Target methods set targetState (Ready, Active, End,
 * Return), and Update moves the anchors only while it is Active. Tween completion and mouse clicks
 * send END, NEXT, SHOT and START to the PlayMaker FSM.
 */
using UnityEngine;

public class TargetAirControl : MonoBehaviour {

	public AnimationCurve easeCurve;

	public float xAnimOffset = 0.5f;
	public float yStandardPos = 1.6f;
	public float yAnimOffsetBottom = 1.0f;

	public enum TargetState {Ready, Active, End, Return};

	public TargetState targetState = TargetState.Ready;

	public PlayMakerFSM fsm;

	public CircleHighlight highlightTarget;

	public Transform xMoveAnchor;
	public Transform yMoveAnchor;
	public Transform scaleAnchor;

	private bool isMoveAnim = false;
	private bool isYMoveAnim = false;
	private float xSpeed = 0.02f;
	private float ySpeed = 0.02f;
	private float xAnimTarget = 0;
	private float yAnimTarget = 0;

	private StageData stageData;

	/// <summary>
	/// Subscriptions are skipped when DataClass is missing or StartFlag.isStart is false. OnDisable
	/// uses the same guard, so subscribe and unsubscribe stay paired while those conditions hold.
	/// </summary>
	void OnEnable()
	{
		// Null Check
		if (DataClass.Instance == null || !StartFlag.isStart) return;

		DataClass.Instance.gameData.OnBoostLevelChange.OnAction += UpdateTargetScale;
		DataClass.Instance.OnMissionDataChange.OnAction += UpdateMissionUI;

		// Applies the current zoom level now rather than waiting for the next boost-change event.
		UpdateTargetScale ("zoom", DataClass.Instance.gameData.GetBoostLevel ("zoom"));

		// The highlight is used only in single games on stage type 0. There, a special-score
		// mission hides it once cleared; otherwise the circle is set to that mission's value minus
		// one.
		if(DataClass.Instance.gameData.gameType == GameData.GameType.singleGame && DataClass.Instance.GetStageType() == 0) {
			stageData = DataClass.Instance.gameData.currentStageData;

			// 스페셜 스코어
			for(int i = 0 ; i < stageData.missionList.Count ; i++) {
				if(stageData.missionList[i].missionType == MissionData.MissionType.SpecScore) {
					if(stageData.missionClearFlag[i]) {
						highlightTarget.gameObject.SetActive(false);
					}
					else {
						highlightTarget.UpdateCircle(stageData.missionList[i].missionValue - 1);
					}
				}
			}

		}
		else { 
			highlightTarget.gameObject.SetActive(false);
		}
	}
	void OnDisable()
	{
		// Null Check
		if (DataClass.Instance == null || !StartFlag.isStart) return;
		
		DataClass.Instance.gameData.OnBoostLevelChange.OnAction -= UpdateTargetScale;
		DataClass.Instance.OnMissionDataChange.OnAction -= UpdateMissionUI;
	}

	/// <summary>
	/// Shrinks the target by 0.07 per season and 0.22 per 100 stages: season 2, stage 50 gives 1 -
	/// (0.14 + 0.11) = 0.75.
	/// </summary>
	private float GetTargetSize() {
		GameData gameData = DataClass.Instance.gameData;
		return 1.0f - (gameData.selectedSeason * 0.07f + (gameData.currentStageData.stageNum / 100.0f) * 0.22f);
	}

	void UpdateMissionUI() {
		// stageData is set by OnEnable only on the single-game path, so it is fetched here when
		// that path was not taken.
		if (stageData == null) {
			stageData = DataClass.Instance.gameData.currentStageData;
		}

		// 스페셜 스코어
		for(int i = 0 ; i < stageData.missionList.Count ; i++) {
			if(stageData.missionList[i].missionType == MissionData.MissionType.SpecScore) {
				if(stageData.missionClearFlag[i]) {
					highlightTarget.gameObject.SetActive(false);
					break;
				}
			}
		}
	}

	void UpdateTargetScale(string boostId, int level) {
		if (boostId != "zoom") return;
		
		BoostStatic boost = BoostStatic.dict["zoom"];
		// Level 0 means no boost; otherwise the percentage at index level-1 is added, so a table
		// value of 20 gives 1.2.
		float val = 1.0f + (level != 0 ? boost.boostValue [level - 1] / 100.0f : 0.0f);

		scaleAnchor.localScale = Vector3.one * this.GetTargetSize() * val * DCConst.airTargetSize;
		
		// Runs after the scale change because TargetScore measures the world distance between its
		// score points, and the new scale alters that distance.
		scaleAnchor.GetComponent<TargetScore>().SetTarget();
	}
    
	public bool IsActiveTarget()
	{
		return targetState == TargetState.Active;
	}

	/// <summary>
	/// Stops running tweens before resetting positions, so a tween from TargetReturn cannot pull
	/// the anchors away again.
	/// </summary>
	public void TargetInit()
	{
		targetState = TargetState.Ready;
		iTween.Stop(xMoveAnchor.gameObject);
		iTween.Stop(yMoveAnchor.gameObject);
		xMoveAnchor.localPosition = Vector3.zero;
		yMoveAnchor.localPosition = new Vector3(0, yStandardPos, 0);
	}

	public void TargetSetMode()
	{
		GameData gameData = DataClass.Instance.gameData;
		// The last digit of the stage number picks the motion (2 vertical, 5 horizontal, 7 both).
		// The tens digit sets the speed: 0.02 at tens 0, rising to 0.04 at tens 9 and above, so
		// stage 47 moves both axes at about 0.0289. Any other last digit keeps the flags and
		// speeds from the previous call.
		int remainder = gameData.currentStageData.stageNum % 10;
		int quotient = gameData.currentStageData.stageNum / 10;

		if (remainder == 2) {
			isMoveAnim = false;
			isYMoveAnim = true;
			ySpeed = Mathf.InverseLerp(0, 9, quotient) * 0.02f + 0.02f;
		} else if (remainder == 5) {
			isMoveAnim = true;
			isYMoveAnim = false;
			xSpeed = Mathf.InverseLerp(0, 9, quotient) * 0.02f + 0.02f;
		} else if (remainder == 7) {
			isMoveAnim = true;
			isYMoveAnim = true;
			xSpeed = Mathf.InverseLerp(0, 9, quotient) * 0.02f + 0.02f;
			ySpeed = Mathf.InverseLerp(0, 9, quotient) * 0.02f + 0.02f;
		}

		xAnimTarget = xAnimOffset * (Random.Range(0, 100) >= 50 ? -1 : 1);
		yAnimTarget = yAnimOffsetBottom;
	}

	public void TargetMove()
	{
		targetState = TargetState.Active;
	}

	public void TargetEnd()
	{
		targetState = TargetState.End;
		iTween.Stop(xMoveAnchor.gameObject);
		iTween.Stop(yMoveAnchor.gameObject);
	}

	/// <summary>
	/// Both anchors tween home in 0.2 s. Only the x tween carries the completion callback, which
	/// sends END through TargetReturnEnd.
	/// </summary>
	public void TargetReturn()
	{
		targetState = TargetState.Return;

		iTween.MoveTo(xMoveAnchor.gameObject, iTween.Hash("isLocal", true,
		                               "x", 0,
		                               "time", 0.2f,
		                               "easeType", iTween.EaseType.linear,
		                               "oncompletetarget", this.gameObject,
		                               "oncomplete", "TargetReturnEnd"));
		
		iTween.MoveTo(yMoveAnchor.gameObject, iTween.Hash("isLocal", true,
		                               "y", yStandardPos,
		                               "time", 0.2f,
		                               "easeType", iTween.EaseType.linear));
	}

	void Update()
	{
		if (targetState == TargetState.Active) {
			if (isMoveAnim) {
				// Steps toward xAnimTarget at a speed shaped by easeCurve, sampled as 0 at the
				// target and 1 at the opposite edge. On reaching or passing the target, its sign
				// flips, giving a swing between -xAnimOffset and +xAnimOffset.
				if (xMoveAnchor.localPosition.x < xAnimTarget) {
					float evalValue = Mathf.InverseLerp(xAnimTarget, -xAnimTarget, xMoveAnchor.localPosition.x);
					xMoveAnchor.localPosition = new Vector3(xMoveAnchor.localPosition.x + xSpeed * Time.deltaTime * easeCurve.Evaluate(evalValue), 0, 0);

					if(xMoveAnchor.localPosition.x >= xAnimTarget) {
						xAnimTarget = -xAnimTarget;
					}
				}
				else if (xMoveAnchor.localPosition.x > xAnimTarget) {
					float evalValue = Mathf.InverseLerp(xAnimTarget, -xAnimTarget, xMoveAnchor.localPosition.x);
					xMoveAnchor.localPosition = new Vector3(xMoveAnchor.localPosition.x - xSpeed * Time.deltaTime * easeCurve.Evaluate(evalValue), 0, 0);

					if(xMoveAnchor.localPosition.x <= xAnimTarget) {
						xAnimTarget = -xAnimTarget;
					}
				}
			}

			if (isYMoveAnim) {
				// The same back-and-forth on y between yStandardPos and yAnimOffsetBottom, with
				// the curve sampled as 0 at the standard height and 1 at the bottom. Each arrival
				// swaps the target to the other end.
				if (yMoveAnchor.localPosition.y < yAnimTarget) {
					float evalValue = Mathf.InverseLerp(yStandardPos, yAnimOffsetBottom, yMoveAnchor.localPosition.y);
					yMoveAnchor.localPosition = new Vector3(0, yMoveAnchor.localPosition.y + ySpeed * Time.deltaTime * easeCurve.Evaluate(evalValue), 0);
					
					if(yMoveAnchor.localPosition.y >= yAnimTarget) {
						yAnimTarget = yAnimOffsetBottom;
					}
				}
				else if (yMoveAnchor.localPosition.y > yAnimTarget) {
					float evalValue = Mathf.InverseLerp(yStandardPos, yAnimOffsetBottom, yMoveAnchor.localPosition.y);
					yMoveAnchor.localPosition = new Vector3(0, yMoveAnchor.localPosition.y - ySpeed * Time.deltaTime * easeCurve.Evaluate(evalValue), 0);
					
					if(yMoveAnchor.localPosition.y <= yAnimTarget) {
						yAnimTarget = yStandardPos;
					}
				}
			}
		}
	}

	void TargetReturnEnd()
	{
		fsm.SendEvent ("END");
	}

	void OnMouseDown()
	{
		// Maps the FSM's current state to a click event: end sends NEXT, move sends SHOT,
		// waitForStart sends START.
		if(fsm.ActiveStateName == "end") {
			fsm.SendEvent("NEXT");		
		}
		
		if(fsm.ActiveStateName == "move") {
			fsm.SendEvent("SHOT");
		}

		if(fsm.ActiveStateName == "waitForStart") {
			fsm.SendEvent("START");
		}
	}
}
