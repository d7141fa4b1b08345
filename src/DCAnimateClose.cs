/*
 * A DCObject that plays an Animator exit transition before it finishes quitting or is destroyed.
 * Quit and Kill fire exitTrigger and wait for the OnActionEnd action, but Update ends either one
 * after quitDuration seconds if that comes first. Startup rewinds the Animator to its first state
 * when a close was in progress.
 */
using UnityEngine;

public class DCAnimateClose : DCObject {
    /// <summary>
    /// Shared by all instances and hashed once, by the first Awake that finds an Animator.
    /// </summary>
    public static int exitTriggerHash = 0;
	public float quitDuration = 0.5f;
	
	protected Animator anim;

	[HideInNormalInspectorAttribute]
	public bool isQuit;
	[HideInNormalInspectorAttribute]
	public bool isKill;
	protected float quitStartTime;

    private int defaultStateHash;

	// Use this for initialization
	void Awake () {
		anim = gameObject.GetComponent<Animator>();
        if(anim == null) { return; }
        // Records the starting state so Startup can return the Animator to it.
        defaultStateHash = anim.GetCurrentAnimatorStateInfo(0).shortNameHash;

        if (exitTriggerHash == 0) {
            exitTriggerHash = Animator.StringToHash("exitTrigger");
        }
	}

    private void Start() {
        isQuit = false;
        isKill = false;
    }

    public override void Startup() {
        if (isKill || isQuit) {
            // Unhooks the pending end handler so a reopened object is not closed by a late
            // OnActionEnd.
            if (isKill) OnActionEnd.OnAction -= KillEnd;
            if (isQuit) OnActionEnd.OnAction -= QuitEnd;

            anim.Play(defaultStateHash, -1, 0);
            isQuit = false;
            isKill = false;
        }
		base.Startup();
	}

    public override void Kill() {
        isKill = true;
        quitStartTime = Time.time;
        if (anim != null) {
            anim.SetTrigger(exitTriggerHash);
            OnActionEnd.OnAction += KillEnd;
        } else {
            KillEnd();
        }
    }

	public override void Quit () {        
		// Quit on an inactive object is ignored; Kill has no such check.
		if(!gameObject.activeSelf)return;

		isQuit = true;
		quitStartTime = Time.time;
		if(anim != null){
			anim.SetTrigger(exitTriggerHash);
			OnActionEnd.OnAction += QuitEnd;
		}else{
			QuitEnd();
		}
	}

	protected void KillEnd(){
		isQuit = false;
        isKill = false;

        OnActionEnd.OnAction -= KillEnd;
        if (Time.timeScale > 0) {
            Destroy(gameObject, 0.001f);
        } else {
            Destroy(gameObject);
        }
	}

	public void QuitEnd(){
		isQuit = false;
        isKill = false;

        OnActionEnd.OnAction -= QuitEnd;
        base.Quit();
	}

	// Update is called once per frame
	void Update () {
		if(!isQuit && !isKill)return;
		if(quitDuration < Time.time - quitStartTime){
			// Both flags are cleared before the end method runs, so a later Update does not repeat
			// it. Both end methods also unsubscribe from OnActionEnd.
			bool wasQuit = isQuit;
			isQuit = false;
            isKill = false;
            if (wasQuit) {
                QuitEnd();
            } else {
				KillEnd();
			}
		}
	}
}
