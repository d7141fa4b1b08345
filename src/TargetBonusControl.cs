/*
 * Animates one pop-up bonus target through the Hide, Ready, Active and Break states. SetMode rolls
 * random motion, speed, lifetime and size; TargetPop raises the target, and TargetMove starts
 * looping x, y and rotation tweens. TargetBreak or TargetDown ends it. iTween completion callbacks
 * send NEXT or END to the PlayMaker FSM, Update sends TIMEOUT once the rolled lifetime passes in
 * the move state, and clicks send BREAK.
 */
using UnityEngine;

public class TargetBonusControl : MonoBehaviour {

	public float xAnimOffset = 0.5f;
	public float yHidePos = -1.64f;
	public float yShowPos;
	public float yAnimOffset = -0.33f;
	public float rotAnimOffset = 40.0f;
	public float minScale = 0.5f;
	public float maxScale = 1.5f;
	
	private bool isRotAnim = false;
	private bool isMoveAnim = false;
	private bool isYMoveAnim = false;
	private float speed = 0.5f;
	private float rotSpeed = 30;
	private float activeDuration = 0.0f;
	private float targetEndTime = 0.0f;
	private bool rotDir = true;

	/// <summary>
	/// Time reference for activeTimeCurve, taken in Awake.
	/// </summary>
	private float startTime;

	public enum TargetState { Hide, Ready, Active, Break };

    public TargetState targetState = TargetState.Hide;

    public PlayMakerFSM fsm;

    public DCTab targetStateTab;

    public Transform xAnimAnchor;
    public Transform rotAnimAnchor;
    public Transform yAnimAnchor;
    public Transform scaleAnchor;
    public Transform targetAnchor;
    public GameObject explodeFXPrefab;

    public AnimationCurve activeTimeCurve;

	void Awake()
	{
		startTime = Time.time;
	}
    public bool IsActiveTarget()
    {
        return targetState != TargetState.Hide;
    }

    /// <summary>
    /// A targetEndTime of 0 disarms the timeout check in Update. Tweens are stopped first so none
    /// keeps moving the anchors after the reset.
    /// </summary>
    public void InitTarget()
    {
        this.targetEndTime = 0.0f;
        this.targetState = TargetState.Hide;
        this.targetStateTab.TabSelect(0);
        
        iTween.Stop(xAnimAnchor.gameObject);
        iTween.Stop(rotAnimAnchor.gameObject);
        iTween.Stop(yAnimAnchor.gameObject);

        xAnimAnchor.localPosition = Vector3.zero;
        rotAnimAnchor.localEulerAngles = Vector3.zero;
        yAnimAnchor.localPosition = new Vector3(0, yHidePos, 0);
        scaleAnchor.localScale = Vector3.one;
    }

    public void SetMode()
    {
        this.targetState = TargetState.Ready;
        // Each motion is switched on by a separate 50% roll, so a target may also stay still.
        this.isRotAnim = Random.Range(0, 100) >= 50;
        this.isMoveAnim = Random.Range(0, 100) >= 50;
        this.isYMoveAnim = Random.Range(0, 100) >= 50;

        this.speed = Random.Range(0.5f, 1.0f);
        this.rotSpeed = Random.Range(30.0f, 60.0f);

        // Lifetime is a random value between the curve value at the seconds since Awake and that
        // value plus one second.
        this.activeDuration = Random.Range(this.activeTimeCurve.Evaluate(Time.time - startTime), this.activeTimeCurve.Evaluate(Time.time - startTime) + 1.0f);

        float	size = Random.Range(this.minScale, this.maxScale);
		// The roll is clamped to at most 1, so with the default 0.5 to 1.5 range every roll above
		// 1 gives full size.
		size = Mathf.Clamp(size, 0, 1.0f);
        this.scaleAnchor.localScale = Vector3.one * size;
    }

    public void TargetPop()
    {
        this.targetState = TargetState.Ready;

        iTween.MoveTo(yAnimAnchor.gameObject, iTween.Hash("islocal", true,
                                                        "y", this.yShowPos,
                                                        "time", 0.3f,
                                                        "easetype", iTween.EaseType.easeOutSine,
                                                        "onCompleteTarget", this.gameObject,
                                                        "onComplete", "TargetPopEnd"));
    }

    void TargetPopEnd()
    {
        this.targetState = TargetState.Active;
        // Arms the timeout only once the target is fully up.
        this.targetEndTime = Time.time + this.activeDuration;

        this.fsm.SendEvent("NEXT");
    }

    public void TargetMove()
    {
        // distance picks a random first swing side. The x path goes 0, -distance, 0, +distance, 0
        // and loops at constant speed.
        float distance = this.xAnimOffset * (Random.Range(0, 100) >= 50 ? -1 : 1);
        
        if (this.isMoveAnim)
        {
            iTween.MoveTo(xAnimAnchor.gameObject, iTween.Hash("isLocal", true,
                                                       "speed", this.speed,
                                                       "path", new Vector3[] { Vector3.zero,
			                                                                   new Vector3(-distance, 0, 0),
			                                                                   Vector3.zero,
			                                                                   new Vector3(distance, 0, 0),
			                                                                   Vector3.zero},
                                                       "looptype", iTween.LoopType.loop,
                                                       "easetype", iTween.EaseType.linear,
                                                       "moveToPath", false));
        }

        if (this.isYMoveAnim)
        {
            iTween.MoveTo(yAnimAnchor.gameObject, iTween.Hash("isLocal", true,
               "speed", this.speed,
               "path", new Vector3[] { Vector3.zero,
			                                    new Vector3( 0, this.yAnimOffset, 0),
			                                    Vector3.zero},
               "looptype", iTween.LoopType.loop,
               "easetype", iTween.EaseType.easeInOutSine,
               "moveToPath", false));
        }

        // Rotation is not a looping tween. Each RotateTo ends in RotAnimEnd, which flips rotDir
        // and starts the swing to the opposite angle, so the rocking goes on until the rotation
        // tween is stopped.
        if (this.isRotAnim)
        {
			// rotDir true swings to -rotAnimOffset first; false swings to +rotAnimOffset.
			this.rotDir = Random.Range (0, 100) < 50 ? true : false;
			
			iTween.RotateTo(rotAnimAnchor.gameObject, iTween.Hash("isLocal", true,
			                                                      "speed", this.rotSpeed,
			                                                      "z", !this.rotDir ? rotAnimOffset : -rotAnimOffset,
			                                                      "oncompletetarget", this.gameObject,
			                                                      "oncomplete", "RotAnimEnd",
			                                                      "easetype", iTween.EaseType.easeInOutSine));
        }
    }

	void RotAnimEnd() {
		this.rotDir = !this.rotDir;
		
		iTween.RotateTo(rotAnimAnchor.gameObject, iTween.Hash("isLocal", true,
		                                                      "speed", this.rotSpeed,
		                                                      "z", !this.rotDir ? rotAnimOffset : -rotAnimOffset,
		                                                      "oncompletetarget", this.gameObject,
		                                                      "oncomplete", "RotAnimEnd",
		                                                      "easetype", iTween.EaseType.easeInOutSine));
	}

    public void TargetDown()
    {
        // The Break state keeps IsActiveTarget true while the target sinks, so the cluster does
        // not pick it again until it returns to Hide.
        this.targetState = TargetState.Break;

        iTween.MoveTo(yAnimAnchor.gameObject, iTween.Hash("islocal", true,
            "y", this.yHidePos,
            "time", 0.3f,
            "easetype", iTween.EaseType.easeOutSine,
            "onCompleteTarget", this.gameObject,
            "onComplete", "TargetDownEnd"));
    }

    void TargetDownEnd()
    {
        this.fsm.SendEvent("NEXT");
    }

    public void TargetFailed()
    {
    }

    public void TargetBreak()
    {
        iTween.Stop(xAnimAnchor.gameObject);
        iTween.Stop(rotAnimAnchor.gameObject);
        iTween.Stop(yAnimAnchor.gameObject);
        
        // The effect copies targetAnchor's world position, rotation and lossy scale, so it matches
        // the target as drawn, including any parent scaling.
        GameObject explode = GameObject.Instantiate(this.explodeFXPrefab);
        explode.transform.position = targetAnchor.position;
        explode.transform.rotation = targetAnchor.rotation;
        explode.transform.localScale = targetAnchor.lossyScale;
        DCUtility.soundPopAtOrigin("bonusBreak", false);
        this.targetState = TargetState.Break;
        this.targetStateTab.TabSelect(1);
    }

    public void TargetBreakDown()
    {
        // Set to Ready, not Hide, so the target still counts as active while it drops.
        this.targetState = TargetState.Ready;
        
        iTween.MoveTo(yAnimAnchor.gameObject, iTween.Hash("islocal", true,
            "y", this.yHidePos,
            "time", 0.3f,
            "easetype", iTween.EaseType.easeOutSine,
            "onCompleteTarget", this.gameObject,
            "onComplete", "TargetBreakDownEnd"));
    }

    void TargetBreakDownEnd()
    {
        this.fsm.SendEvent("END");
    }

    void Update()
    {
        // Fires only when armed, past the end time and still in move. Clearing targetEndTime makes
        // TIMEOUT go out only once.
        if (this.targetEndTime > 0 && Time.time > this.targetEndTime && this.fsm.ActiveStateName == "move")
        {
            this.targetEndTime = 0.0f;
            this.fsm.SendEvent("TIMEOUT");
        }
    }

    public void OnMouseDown()
    {
        // BREAK is sent whatever targetState holds.
        this.fsm.SendEvent("BREAK");
    }
}
