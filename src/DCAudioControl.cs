/*
 * A DCObject that plays its AudioSource with optional fade in and out, tracked by stat. Startup
 * enables and plays the source, then fades volume up through a DCAnimation count of 0 to 100 or
 * sets it at once. Quit fades back down and stops. Update marks a non-looping sound ready once its
 * clip length has passed and, with endWithSoundOver, ends the object through WaitAndSoundEnd,
 * which subclasses can override.
 */
using UnityEngine;
using System.Collections;

public class DCAudioControl : DCObject {
	protected AudioSource aSrc;
	/// <summary>
	/// Volume the source had at setup; fades scale against it and audioEnd restores it.
	/// </summary>
	protected float volume;
	/// <summary>
	/// Guards the one-time setup; OnDisable clears it so a later init call reads the source again.
	/// </summary>
	protected bool isStart;

	public float fadeTime;
    public bool endWithSoundOver;

    private float soundEndTime;

	public Stat stat;
	public enum Stat{
		ready,
		fadein,
		fadeout,
		play
	}
    private void Start() {
		stat = Stat.ready;
		if(!isStart){
			stat = Stat.ready;
			isStart = true;
			aSrc = gameObject.GetComponent<AudioSource>();
			volume = aSrc.volume;
			aSrc.enabled = false;
		}
    }

    public void init() {
		if(!isStart){
			stat = Stat.ready;
			isStart = true;
			aSrc = gameObject.GetComponent<AudioSource>();
			volume = aSrc.volume;
			aSrc.enabled = false;
		}
    }

	public override void Startup () {
		if(stat == Stat.play || stat == Stat.fadein)return;
		audioStart();
		if(0 < fadeTime){
			stat = Stat.fadein;
			aSrc.volume = 0;
            // One fade step per frame at the configured frame rate; 0.5 s at 60 fps gives 30 steps
            // of about 3.3 volume percent each.
            int step = Mathf.FloorToInt(fadeTime * SettingData.Instance.fps);
            // Cancels any fade still running on this object so only one fade drives the volume.
            DCAnimation.Stop(gameObject);
			DCAnimation.AddCountAnim(gameObject, 0, 100, step, fadeTime, audioFade, audioFadeInEnd, true);
		}else{
			stat = Stat.play;
			aSrc.volume = volume;
		}
        // Records when the clip would end; Update checks against this time.
        soundEndTime = aSrc.clip.length + Time.time;
        base.Startup();
	}

	public override void Quit () {
		// Already stopped or fading out, so a repeated quit is ignored.
		if(stat == Stat.ready || stat == Stat.fadeout)return;
		if(0 < fadeTime){
			stat = Stat.fadeout;
            int step = Mathf.FloorToInt(fadeTime * SettingData.Instance.fps);
            DCAnimation.Stop(gameObject);
			DCAnimation.AddCountAnim(gameObject, 100, 0, step, fadeTime, audioFade, audioEnd, true);
		}else{
			stat = Stat.ready;
            audioEnd();
        }
        base.Quit();
    }

    public void audioFade(long n) {
        // n runs from 0 to 100, so volume 0.8 at n=50 gives 0.4.
        aSrc.volume = volume * (n / 100f);
    }

    public void audioStart() {
		aSrc.enabled = true;
		aSrc.Play();
	}
	
	public void audioFadeInEnd(){
		stat = Stat.play;
		aSrc.volume = volume;
	}
	
	public void audioEnd(){
		aSrc.volume = volume;
		aSrc.Stop();
		aSrc.enabled = false;
		stat = Stat.ready;

        if (endWithSoundOver) {
            Destroy(gameObject);
        }
	}

	void OnDisable(){
		isStart = false;
	}

    IEnumerator waitForSoundStop() {
		yield return new WaitForSeconds(aSrc.clip.length);
		stat = Stat.ready;
	}

    public virtual IEnumerator waitForSoundEnd() {
        yield return new WaitForSeconds(aSrc.clip.length);
        Destroy(gameObject);
    }

    public virtual void WaitAndSoundEnd () {
        Destroy(gameObject);
    }
	

	void Update (){
		// A soundEndTime of 0 means no pending check. It is cleared once handled, except for a
		// looping source without endWithSoundOver.
		if(Time.time > soundEndTime && soundEndTime > 0) {
            if(!aSrc.loop) {
                stat = Stat.ready;
                soundEndTime = 0;
            }
            if(endWithSoundOver) {
                WaitAndSoundEnd();
                soundEndTime = 0;
            }
		}
	}
}
