using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Small helpers shared by the game: parenting, one-shot sounds, time and amount texts.
/// </summary>
public static class DCUtility
{
	static GameObject audioPrefab;

	// keepLocal: the child keeps its own values as local ones under the parent; otherwise it
	// keeps its place in the world.
	public static void setToChild(GameObject child, GameObject parent, bool keepLocal)
	{
		child.transform.SetParent(parent.transform, !keepLocal);
	}

	public static void setToChild(GameObject child, GameObject parent, Vector3 pos, Quaternion rot, Vector3 scale, bool keepLocal)
	{
		setToChild(child, parent, keepLocal);
		child.transform.localPosition = pos;
		child.transform.localRotation = rot;
		child.transform.localScale = scale;
	}

	public static void soundPopAtOrigin(string soundName, bool loop = false)
	{
		soundPopAtOrigin(soundName, 1f, 1f, loop);
	}

	public static void soundPopAtOrigin(string soundName, float pitch, float volume, bool loop)
	{
		PlaySound(Vector3.zero, soundName, pitch, volume, loop);
	}

	public static void soundPopVolume(string soundName, float volume)
	{
		PlaySound(Vector3.zero, soundName, 1f, volume, false);
	}

	public static void soundPop(GameObject obj, string soundName, bool loop)
	{
		PlaySound(obj.transform.position, soundName, 1f, 1f, loop);
	}

	// Plays the sound once on a short-lived object that destroys itself when the clip is over.
	static void PlaySound(Vector3 pos, string soundName, float pitch, float volume, bool loop)
	{
		GameObject go = new GameObject("sound-" + soundName);
		go.transform.position = pos;
		AudioSource src = go.AddComponent<AudioSource>();
		src.clip = Resources.Load<AudioClip>("sound/" + soundName);
		src.pitch = pitch;
		src.volume = EffectVolume() * volume;
		src.loop = loop;
		src.Play();
		if (!loop)
		{
			UnityEngine.Object.Destroy(go, src.clip != null ? src.clip.length : 0f);
		}
	}

	// The same through the "audio" pool: DCAudioControlPoolSpawner returns it at the clip's end.
	public static void soundPopAtOriginPoolSpawn(string soundName)
	{
		if (audioPrefab == null)
		{
			audioPrefab = new GameObject("audioSound");
			audioPrefab.SetActive(false);
			audioPrefab.AddComponent<AudioSource>();
			audioPrefab.AddComponent<DCAudioControlPoolSpawner>().endWithSoundOver = true;
			UnityEngine.Object.DontDestroyOnLoad(audioPrefab);
		}
		Transform t = PoolManagerUtility.Spawn("audio", audioPrefab);
		AudioSource src = t.GetComponent<AudioSource>();
		src.clip = Resources.Load<AudioClip>("sound/" + soundName);
		src.volume = EffectVolume();
		DCAudioControl control = t.GetComponent<DCAudioControl>();
		control.init();
		control.Startup();
	}

	static float EffectVolume()
	{
		return SettingData.Instance != null ? SettingData.Instance.effectVolume : 1f;
	}

	// Format 0 is "m:ss"; any other is "h:mm:ss".
	public static string GetTimeString(float seconds, int format)
	{
		int total = Mathf.Max(0, Mathf.FloorToInt(seconds));
		if (format == 0)
		{
			return string.Format("{0}:{1:00}", total / 60, total % 60);
		}
		return string.Format("{0}:{1:00}:{2:00}", total / 3600, total / 60 % 60, total % 60);
	}

	// 950 stays "950"; 12000 gives "12.0K" (or "12K" without the decimal).
	public static string intToSimple(double amount, bool withDecimal)
	{
		string[] units = { "", "K", "M", "B", "T" };
		int unit = 0;
		while (Math.Abs(amount) >= 1000 && unit < units.Length - 1)
		{
			amount /= 1000;
			unit++;
		}
		if (unit == 0)
		{
			return amount.ToString("0");
		}
		return amount.ToString(withDecimal ? "0.0" : "0") + units[unit];
	}

	public static int getIndexOfArray<T>(T[] array, T item)
	{
		if (array == null)
		{
			return -1;
		}
		return Array.IndexOf(array, item);
	}

	public static long GetMSTime()
	{
		return (long)(Time.realtimeSinceStartup * 1000f);
	}

	public static Vector3 getRandomPosFromCollider(BoxCollider box)
	{
		Vector3 half = box.size * 0.5f;
		Vector3 local = box.center + new Vector3(UnityEngine.Random.Range(-half.x, half.x), UnityEngine.Random.Range(-half.y, half.y), UnityEngine.Random.Range(-half.z, half.z));
		return box.transform.TransformPoint(local);
	}

	public static Hashtable DeepCopy(Hashtable table)
	{
		return DCFileManager.ByteArrayToObject<Hashtable>(DCFileManager.ToByteArray(table));
	}
}
