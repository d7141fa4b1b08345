/*
 * When a sound plays out with endWithSoundOver set, returns the object to the audio pool instead
 * of destroying it.
 */
using UnityEngine;
using PathologicalGames;

public class DCAudioControlPoolSpawner : DCAudioControl {
    public override void WaitAndSoundEnd() {
        PoolManagerUtility.Despawn("audio", transform);
    }
}
