// Stand-in for Unity's animation module (Animator, legacy Animation): remembers what plays and what was set, animates nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum QueueMode { PlayNow }

	public struct AnimatorStateInfo
	{
		public int shortNameHash;
	}

	// The state last played on each layer (layer -1 means the first), and the parameters set.
	public class Animator : Behaviour
	{
		readonly Dictionary<int, AnimatorStateInfo> layers = new Dictionary<int, AnimatorStateInfo>();
		readonly Dictionary<int, bool> bools = new Dictionary<int, bool>();

		// CRC-32 of the name: the same name always gives the same hash.
		public static int StringToHash(string name)
		{
			uint crc = 0xFFFFFFFF;
			foreach (char c in name) {
				crc ^= (byte)c;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
			}
			return (int)~crc;
		}

		public void Play(string stateName) { Play(StringToHash(stateName), -1, 0f); }
		public void Play(string stateName, int layer, float normalizedTime) { Play(StringToHash(stateName), layer, normalizedTime); }
		public void Play(int stateNameHash, int layer, float normalizedTime)
		{
			layers[layer < 0 ? 0 : layer] = new AnimatorStateInfo { shortNameHash = stateNameHash };
		}
		public void CrossFade(string stateName, float transitionDuration) { Play(StringToHash(stateName), -1, 0f); }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			AnimatorStateInfo info;
			layers.TryGetValue(layerIndex, out info);
			return info;
		}

		public void SetTrigger(string name) { SetBool(StringToHash(name), true); }
		public void SetTrigger(int id) { SetBool(id, true); }
		public void SetBool(int id, bool value) { bools[id] = value; }
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class AnimationState
	{
		public AnimationClip clip;
		public float time;
		public float speed = 1f;
		public bool enabled;

		public float length { get { return clip != null ? clip.length : 0f; } }
	}

	// Legacy animation: states are made on first use by name; Play marks one playing until Stop.
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s)) {
					states[name] = s = new AnimationState { clip = clip != null && clip.name == name ? clip : new AnimationClip { name = name } };
				}
				return s;
			}
		}


		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string animation)
		{
			AnimationState target = this[animation];
			foreach (var s in states.Values) if (s != target) { s.enabled = false; s.time = 0f; }
			target.enabled = true;
			return true;
		}
		// PlayNow: the queued animation starts at once.
		public AnimationState PlayQueued(string animation, QueueMode queue)
		{
			Play(animation);
			return this[animation];
		}
		public void Stop()
		{
			foreach (var s in states.Values) { s.enabled = false; s.time = 0f; }
		}
	}
}
