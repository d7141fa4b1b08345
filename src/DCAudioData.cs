/*
 * Serializable settings for one named sound: the clip or a path to it, pitch, volume, range,
 * spread and a group name.
 */
using UnityEngine;

[System.Serializable]
public class DCAudioData {
    public string name;
    public AudioClip clip;
    public string clipPath;
    [Range(0, 2)]
    public float pitch;
    [Range(0, 1)]
    public float volume;
    [Range(0, 500)]
    public float range;
    [Range(0, 500)]
    public float spread;

    public string groupName;

    /// <summary>
    /// New entries start at normal pitch and full volume, with range and spread of 10.
    /// </summary>
    public DCAudioData() {
        pitch = 1;
        volume = 1;
        range = 10;
        spread = 10;
    }
}
