// Stand-in for UnityEngine's AnimationCurve and Keyframe (Unity is not rebuilt here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[Serializable]
	public struct Keyframe
	{
		public float time;
		public float value;
		public float inTangent;
		public float outTangent;

		public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }

		public Keyframe(float time, float value, float inTangent, float outTangent)
		{
			this.time = time;
			this.value = value;
			this.inTangent = inTangent;
			this.outTangent = outTangent;
		}
	}

	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	// Cubic Hermite between keys using their tangents; outside the keys a Loop or PingPong wrap mode repeats
	// the curve, any other holds the first or last value.
	[Serializable]
	public class AnimationCurve
	{
		List<Keyframe> list;
		public WrapMode preWrapMode = WrapMode.ClampForever;
		public WrapMode postWrapMode = WrapMode.ClampForever;

		public AnimationCurve(params Keyframe[] keys)
		{
			list = new List<Keyframe>(keys ?? new Keyframe[0]);
			list.Sort((p, q) => p.time.CompareTo(q.time));
		}

		public int length { get { return list.Count; } }
		public Keyframe this[int index] { get { return list[index]; } }

		public float Evaluate(float time)
		{
			int n = list.Count;
			if (n == 0) return 0f;
			float first = list[0].time, span = list[n - 1].time - first;
			WrapMode mode = time < first ? preWrapMode : postWrapMode;
			if (span > 0f && (time < first || time > first + span) && (mode == WrapMode.Loop || mode == WrapMode.PingPong)) {
				float period = mode == WrapMode.Loop ? span : 2f * span;
				float u = (time - first) % period;
				if (u < 0f) u += period;
				time = first + (u > span ? period - u : u);
			}
			if (time <= list[0].time) return list[0].value;
			if (time >= list[n - 1].time) return list[n - 1].value;
			int i = 1;
			while (list[i].time < time) i++;
			Keyframe k0 = list[i - 1], k1 = list[i];
			float dt = k1.time - k0.time;
			if (dt <= 0f) return k1.value;
			float m0 = k0.outTangent * dt, m1 = k1.inTangent * dt;
			// An infinite tangent makes a step: the value holds until the next key.
			if (float.IsInfinity(m0) || float.IsInfinity(m1)) return k0.value;
			float s = (time - k0.time) / dt, s2 = s * s, s3 = s2 * s;
			return (2f * s3 - 3f * s2 + 1f) * k0.value + (s3 - 2f * s2 + s) * m0 + (-2f * s3 + 3f * s2) * k1.value + (s3 - s2) * m1;
		}
	}
}
