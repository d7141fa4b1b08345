/*
 * Runs a timed count or wait as a component and reports progress through callbacks. The static Add
 * methods configure a new or reused instance and call Play, which computes the per-step interval.
 * Update accumulates game or real time and, each time that passes the interval, reports the next
 * value and advances curStep until stepInt values have been sent. Stop then calls OnAnimFinish and
 * removes the component, or, for the standalone wait, its object. Several instances can sit on one
 * object unless overwrite reuses the first.
 */
using UnityEngine;
using System;

public class DCAnimation : MonoBehaviour {
    public bool dontDestroyAnim;

    /// <summary>
    /// Update advances only while this is play; Play sets it and Stop clears it.
    /// </summary>
    AnimState animState;
    public AnimType animType;
    public long fromInt;
    public long toInt;
    public long stepInt;
    /// <summary>
    /// One-based index of the next step to report.
    /// </summary>
    public long curStep;
    public float fromFloat;
    public float toFloat;

    public float totalDuration;
    public float intervalDuration;
    public float curTime;
    public string formatString;

    public System.Action OnAnimFinish;
    public System.Action<long> OnIntervalInt;
    public System.Action<float> OnIntervalFloat;

    /// <summary>
    /// When set, progress uses unscaled wall-clock time, so the animation keeps running while
    /// timeScale is zero.
    /// </summary>
    public bool isRealTimeAnim;
    /// <summary>
    /// Makes Stop destroy the whole game object instead of just this component; only the objectless
    /// AddWaitAnim sets it.
    /// </summary>
    public bool stopAndDestroyObj;
    public float speed;


    /// <summary>
    /// Wall-clock time between Update calls; OnEnable refreshes oldRealTime so time spent disabled
    /// is not counted.
    /// </summary>
    float realDeltaTime;
    float oldRealTime;


    /// <summary>
    /// Counts from startNum to endNum in step equal parts over duration, calling intervalHandler
    /// with each value and finishHandler at the end. With overwrite, the object's first DCAnimation
    /// is reconfigured and its callbacks are replaced; otherwise another one is added.
    /// disableDestroy keeps the component when the object is disabled.
    /// </summary>
    public static void AddCountAnim(GameObject obj, long startNum, long endNum, int step, float duration, bool overwrite, System.Action<long> intervalHandler, System.Action finishHandler, bool isRealTimeAnim = false, bool disableDestroy = true) {
        DCAnimation anim;
        if(overwrite) {
            anim = obj.GetComponent<DCAnimation>();
            if(anim == null) {
                anim = obj.AddComponent<DCAnimation>();
            }
        } else {
            anim = obj.AddComponent<DCAnimation>();
        }
        anim.speed = 1f;
        anim.animType = AnimType.counting;
        anim.stopAndDestroyObj = false;
        anim.fromInt = startNum;
        anim.toInt = endNum;
        anim.stepInt = step;
        anim.dontDestroyAnim = disableDestroy;
        anim.totalDuration = duration;
        anim.OnIntervalInt = intervalHandler;
        anim.OnAnimFinish = finishHandler;
        // Progress is reset because a reused component may be mid-run.
        anim.curStep = 1;
        anim.curTime = 0;
        anim.isRealTimeAnim = isRealTimeAnim;

        anim.Play();
    }

    /// <summary>
    /// Forwards on game time (not real time), passing disableDestroy on.
    /// </summary>
    public static void AddCountAnim(GameObject obj, long startNum, long endNum, int step, float duration, System.Action<long> intervalHandler, System.Action finishHandle, bool disableDestroy = true) {
        AddCountAnim(obj, startNum, endNum, step, duration, false, intervalHandler, finishHandle, false, disableDestroy);
    }
    /// <summary>
    /// Float version of AddCountAnim. It does not set isRealTimeAnim, so a new component runs on
    /// game time and a reused one keeps its earlier setting.
    /// </summary>
    public static void AddCountFloatAnim(GameObject obj, float startNum, float endNum, int step, float duration, bool overwrite, System.Action<float> intervalHandler, System.Action finishHandler, bool disableDestroy = true) {
        DCAnimation anim;
        if(overwrite) {
            anim = obj.GetComponent<DCAnimation>();
            if(anim == null) {
                anim = obj.AddComponent<DCAnimation>();
            }
        } else {
            anim = obj.AddComponent<DCAnimation>();
        }
        anim.speed = 1f;
        anim.stopAndDestroyObj = false;
        anim.animType = AnimType.countingFloat;
        anim.fromFloat = startNum;
        anim.toFloat = endNum;
        anim.stepInt = step;
        anim.dontDestroyAnim = disableDestroy;
        anim.totalDuration = duration;
        anim.OnIntervalFloat = intervalHandler;
        anim.OnAnimFinish = finishHandler;
        anim.curStep = 1;
        anim.curTime = 0;

        anim.Play();
    }

    public static void AddCountFloatAnim(GameObject obj, float startNum, float endNum, int step, float duration, System.Action<float> intervalHandler, System.Action finishHandle, bool disableDestroy = true) {
        AddCountFloatAnim(obj, startNum, endNum, step, duration, false, intervalHandler, finishHandle, disableDestroy);
    }

    /// <summary>
    /// Calls finishHandelr after duration seconds from a new component on obj; obj itself survives.
    /// </summary>
    public static void AddWaitAnim(GameObject obj, float duration, System.Action finishHandelr, bool isRealTimeAnim, bool disableDestroy = true) {
        DCAnimation anim = obj.AddComponent<DCAnimation>();
        anim.speed = 1f;
        anim.stopAndDestroyObj = false;
        
        anim.animType = AnimType.wait;
        anim.totalDuration = duration;
        anim.OnAnimFinish = finishHandelr;
        anim.dontDestroyAnim = disableDestroy;
        anim.curTime = 0;
        anim.isRealTimeAnim = isRealTimeAnim;

        anim.Play();
    }

    /// <summary>
    /// Creates its own object named wait to host the timer and destroys it when the wait ends, so
    /// callers need no object.
    /// </summary>
    public static void AddWaitAnim(float duration, System.Action finishHandelr, bool isRealTimeAnim, bool disableDestroy = true) {
        GameObject obj = new GameObject("wait");
        DCAnimation anim = obj.AddComponent<DCAnimation>();
        anim.stopAndDestroyObj = true;
        anim.speed = 1f;

        anim.animType = AnimType.wait;
        anim.totalDuration = duration;
        anim.OnAnimFinish = finishHandelr;
        anim.dontDestroyAnim = disableDestroy;
        anim.curTime = 0;
        anim.isRealTimeAnim = isRealTimeAnim;

        anim.Play();
    }

    /// <summary>
    /// Removes every DCAnimation on obj without calling OnAnimFinish, unlike the instance Stop.
    /// </summary>
    public static void Stop(GameObject obj) {
        DCAnimation[] anims = obj.GetComponents<DCAnimation>();
        if(anims == null) return;
        foreach(DCAnimation anim in anims) {
            Destroy(anim);
        }
    }

    public void Play() {
        switch(animType) {
            case AnimType.counting:
                // Equal endpoints report that single value at once and finish inside Play, with no
                // timing.
                if(fromInt == toInt) {
                    if(OnIntervalInt != null) {
                        OnIntervalInt(fromInt);
                    }
                    Stop();
                    return;
                }
                // Each step gets an equal share of the duration; for example, 2 seconds over 40
                // steps gives 0.05 s per step.
                intervalDuration = totalDuration / (stepInt);
                break;
            case AnimType.countingFloat:
                if(fromFloat == toFloat) {
                    if(OnIntervalFloat != null) {
                        OnIntervalFloat(fromFloat);
                    }
                    Stop();
                    return;
                }
                intervalDuration = totalDuration / stepInt;
                break;
        }
        // A wait skips the switch and starts playing here; Update compares it against
        // totalDuration.
        animState = AnimState.play;
    }

    void OnEnable() {
        oldRealTime = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// Calls OnAnimFinish, then destroys this component, or its whole object when stopAndDestroyObj
    /// is set.
    /// </summary>
    public void Stop() {
        animState = AnimState.wait;
        if(OnAnimFinish != null) {
            OnAnimFinish();
        }
        if(stopAndDestroyObj) {
            Destroy(gameObject);
        }else {
            Destroy(this);
        }
    }

    /// <summary>
    /// Rewinds a count to its first step and keeps its endpoints and callbacks; a wait is not
    /// rewound.
    /// </summary>
    public void Reset() {
        switch(animType) {
            case AnimType.counting:
                curTime = 0;
                curStep = 1;
                break;
            case AnimType.countingFloat:
                curTime = 0;
                curStep = 1;
                break;
        }
    }

    /// <summary>
    /// Unless dontDestroyAnim is set, disabling the object discards the animation without calling
    /// OnAnimFinish.
    /// </summary>
    void OnDisable() {
        if(!dontDestroyAnim) { Destroy(this); }
    }

    void Update() {


        // The clock is read every frame, even when not playing, so starting play never counts a
        // stale gap.
        realDeltaTime = Time.realtimeSinceStartup - oldRealTime;
        oldRealTime = Time.realtimeSinceStartup;
        if(animState != AnimState.play) { return; }
        // speed scales either clock; 0 freezes progress.
        curTime += (isRealTimeAnim ? realDeltaTime : Time.smoothDeltaTime) * speed;
        switch(animType) {
            case AnimType.counting:
                // curTime is reset to 0, dropping the time past the interval, so the full run can
                // last up to a frame per step longer than totalDuration.
                if(curTime > intervalDuration) {
                    curTime = 0;
                    // Step k reports fromInt + (toInt - fromInt) * k / stepInt, computed in double
                    // and truncated. For example, 0 to 100 in 3 steps gives 33, 66 and 100, so the
                    // last step lands on toInt.
                    long n = (fromInt) + (long)(((double)(toInt - fromInt) * curStep) / (stepInt));
                    if(OnIntervalInt != null) { OnIntervalInt(n); }
                    curStep++;
                    // The first value reported is one step past fromInt, never fromInt itself;
                    // after stepInt values the count stops.
                    if(curStep > stepInt) { Stop(); }
                }
                break;
            case AnimType.countingFloat:
                if(curTime > intervalDuration) {
                    curTime = 0;
                    // Same formula in float without truncation; 0 to 1 in 4 steps reports 0.25,
                    // 0.5, 0.75 and 1.
                    float n = (fromFloat) + (toFloat - fromFloat) * curStep / stepInt;
                    if(OnIntervalFloat != null) { OnIntervalFloat(n); }
                    curStep++;
                    if(curStep > stepInt) { Stop(); }
                }
                break;
            case AnimType.wait:
                if(curTime > totalDuration) {
                    Stop();
                }
                break;
        }
    }

    public enum AnimType {
        counting, countingFloat, wait
    }

    public enum AnimState {
        wait, play
    }


}
