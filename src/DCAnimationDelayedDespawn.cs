/*
 * Plays endAnimationName on the Animation component at once, then hands off to the inherited
 * delayed quit.
 */
using UnityEngine;

public class DCAnimationDelayedDespawn : DCDelayedDespawn {
    public string endAnimationName;

    public override void DelayedQuit(string poolName, float time) {
        gameObject.GetComponent<Animation>().PlayQueued(endAnimationName, QueueMode.PlayNow);
        base.DelayedQuit(poolName, time);
    }
    
}
