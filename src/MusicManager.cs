using UnityEngine;

/// <summary>
/// Background music on one AudioSource that lives through scene loads; fades run as
/// DCAnimation counts on its object.
/// </summary>
public static class MusicManager
{
	static AudioSource source;
	static float musicVolume = 1f;

	static AudioSource Source
	{
		get
		{
			if (source == null)
			{
				GameObject go = new GameObject("MusicManager");
				Object.DontDestroyOnLoad(go);
				source = go.AddComponent<AudioSource>();
				source.loop = true;
			}
			return source;
		}
	}

	// The playing music fades out over fadeOut, then the new clip fades in over fadeIn.
	public static void play(AudioClip clip, float fadeIn, float fadeOut)
	{
		AudioSource src = Source;
		DCAnimation.Stop(src.gameObject);
		if (src.clip != null && fadeOut > 0f)
		{
			Fade(src.volume, 0f, fadeOut, () => StartClip(clip, fadeIn));
		}
		else
		{
			StartClip(clip, fadeIn);
		}
	}

	public static void setVolume(float volume, float fadeTime)
	{
		musicVolume = volume;
		AudioSource src = Source;
		DCAnimation.Stop(src.gameObject);
		if (fadeTime > 0f)
		{
			Fade(src.volume, volume, fadeTime, null);
		}
		else
		{
			src.volume = volume;
		}
	}

	static void StartClip(AudioClip clip, float fadeIn)
	{
		AudioSource src = Source;
		src.clip = clip;
		src.Play();
		if (fadeIn > 0f)
		{
			src.volume = 0f;
			Fade(0f, musicVolume, fadeIn, null);
		}
		else
		{
			src.volume = musicVolume;
		}
	}

	static void Fade(float from, float to, float duration, System.Action onEnd)
	{
		DCAnimation.AddCountFloatAnim(Source.gameObject, from, to, Mathf.Max(1, Mathf.FloorToInt(duration * 30f)), duration,
			(float v) => Source.volume = v, onEnd);
	}
}
