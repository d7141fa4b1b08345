// Stand-in for Unity's audio module: AudioSource remembers what it was told to play; nothing is heard.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
	}

	// Playing starts with Play and lasts until Stop; no clip ever runs out by itself.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool playOnAwake = true;
		public bool isPlaying { get; private set; }

		// A source that plays on awake starts its clip whenever it is enabled (a pooled copy on each spawn).
		void OnEnable() { if (playOnAwake && clip != null) Play(); }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
}
