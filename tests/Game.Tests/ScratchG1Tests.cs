using System.Collections;
using UnityEngine;
using Xunit;
public class ScratchG1Tests
{
	[Fact]
	public void Scratch()
	{
		World.Start();
		DCUtility.soundPopAtOriginPoolSpawn("uiPop");
		Assert.True(PathologicalGames.PoolManager.Pools.ContainsKey("audio"));
		World.Frames(3);
		DCUtility.soundPopAtOriginPoolSpawn("uiPop");
		World.Frames(3);
		DCUtility.soundPopAtOrigin("win2", false);
		World.Frames(2);
		Assert.Null(GameObject.Find("sound-win2"));
		Assert.Equal("12.0K", DCUtility.intToSimple(12000, true));
		Assert.Equal("950", DCUtility.intToSimple(950, true));
		Assert.Equal("9:05", DCUtility.GetTimeString(545.7f, 0));
		Hashtable h = new Hashtable(); h["a"] = new Hashtable(); 
		Hashtable c = DCUtility.DeepCopy(h);
		Assert.NotSame(h["a"], c["a"]);
		MusicManager.play(Resources.Load<AudioClip>("sound/bgm"), 0.5f, 0.5f);
		World.Seconds(1f);
		AudioSource src = GameObject.Find("MusicManager").GetComponent<AudioSource>();
		Assert.True(src.isPlaying);
		Assert.Equal(1f, src.volume, 2);
		MusicManager.setVolume(0f, 0.5f);
		World.Seconds(1f);
		Assert.Equal(0f, src.volume, 2);
		GameObject go = new GameObject("x"); go.AddComponent<DCSimpleObject>();
		GameObjectProvider.Instance.QuitObject(go);
		Assert.False(go.activeSelf);
		GameObjectProvider.Instance.StartupObject(go);
		Assert.True(go.activeSelf);
		int n = 0; foreach (var t in GameObject.FindObjectsOfType<Transform>()) n++;
		System.Console.WriteLine("objects " + n); int a=0; foreach (var t in GameObject.FindObjectsOfType<Transform>()) if (t.name.StartsWith("audioSound")) a++; throw new System.Exception("active audio " + a + " total " + n);
	}
}
