/*
 * Plays a sound when the watched particle system's live particle count changes. A rise plays the
 * born sound and a fall plays the death sound, each with pitch and volume moved by a uniform
 * random offset within plus or minus its range. Counts are compared once per frame, so many births
 * or deaths in one frame give a single sound.
 */
using UnityEngine;

public class SubEmitterSoundPop : MonoBehaviour
{
    public ParticleSystem ptc;

    public string bornSoundName;
    public float volume = 1.0f;
    public float pitch = 1.0f;
    public float volumeRandomRange;
    public float pitchRandomRange;

    public string deathSoundName;
    public float volume2 = 1.0f;
    public float pitch2 = 1.0f;
    public float volumeRandomRange2;
    public float pitchRandomRange2;

    private int _numberOfParticles;

    void OnEnable()
    {
        // Starting from zero means particles already alive on enable count as births on the first
        // frame.
        _numberOfParticles = 0;
    }

    void Update()
    {
        int newNumber = ptc.particleCount;

        if (newNumber < _numberOfParticles)
        {
            if(!string.IsNullOrEmpty(deathSoundName))
                DCUtility.soundPopAtOrigin(deathSoundName, Random.Range(-pitchRandomRange2, pitchRandomRange2) + pitch2, Random.Range(-volumeRandomRange2, volumeRandomRange2) + volume2, false);
        }
        else if(newNumber > _numberOfParticles)
        {
            if(!string.IsNullOrEmpty(bornSoundName))
                DCUtility.soundPopAtOrigin(bornSoundName, Random.Range(-pitchRandomRange, pitchRandomRange) + pitch, Random.Range(-volumeRandomRange, volumeRandomRange) + volume, false);
        }

        _numberOfParticles = newNumber;
    }
}
