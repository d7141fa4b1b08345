/*
 * Clears a TrailRenderer's drawn trail when the object is re-enabled or TrailReset is called. It
 * zeroes the trail time until the end of the frame, then restores the length read in Awake.
 */
using UnityEngine;
using System.Collections;

public class TrailRenderOpt : MonoBehaviour {
 
     private TrailRenderer trailRender;                            // for efficiency, we access the tarilRender component
     private float mTime;
     void Awake() {
         trailRender = gameObject.GetComponent<TrailRenderer>();    // save the trailRender component here for efficiency
         // The length is captured only once, so any later change to the trail time is undone by
         // the next reset.
         mTime = trailRender.time;
     }
 
 
 
     void OnEnable() {         // when the object is reactivated the OnEnable() event is called
         // Without a TrailRenderer, trailRender is null and resets are skipped.
         if(trailRender != null) {
             StartCoroutine(ResetTrails());
         }
     }

    public void TrailReset(){
        if(trailRender != null) {
             StartCoroutine(ResetTrails());
         }
    }
 
 
     private IEnumerator ResetTrails() {   // resets the trailRender
         trailRender.time = 0;     // setting the time to 0 clears the drawn trails
         yield return new WaitForEndOfFrame();     // wait a frame before setting it back to the original time
         trailRender.time = mTime;
     }
 }
