// Stands in for iTween (the tweening library): MoveTo, RotateTo and ScaleTo driven by a Hashtable of
// arguments. Each tween is an iTween component on the tweened GameObject that moves its Transform
// over game time in Update and removes itself when done.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		easeInQuad, easeOutQuad, easeInOutQuad,
		easeInCubic, easeOutCubic, easeInOutCubic,
		easeInQuart, easeOutQuart, easeInOutQuart,
		easeInQuint, easeOutQuint, easeInOutQuint,
		easeInSine, easeOutSine, easeInOutSine,
		easeInExpo, easeOutExpo, easeInOutExpo,
		easeInCirc, easeOutCirc, easeInOutCirc,
		linear, spring,
		easeInBounce, easeOutBounce, easeInOutBounce,
		easeInBack, easeOutBack, easeInOutBack,
		easeInElastic, easeOutElastic, easeInOutElastic,
		punch
	}

	public enum LoopType { none, loop, pingPong }

	private enum Kind { Move, Rotate, Scale }

	private Kind kind;
	private Hashtable args;
	private bool started;
	private bool stopped;
	private bool reverse;
	private float elapsed;
	private float duration;
	private bool isLocal;
	private EaseType easeType;
	private LoopType loopType;
	private Vector3 from;
	private Vector3 to;
	private Vector3[] path;
	private float[] pathLengths;

	/// <summary>Pairs of key and value; keys are matched without case.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i].ToString().ToLowerInvariant()] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Move);
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Rotate);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Scale);
	}

	/// <summary>Ends every tween on the GameObject without completing it.</summary>
	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>()) tween.Dispose();
	}

	private static void Launch(GameObject target, Hashtable args, Kind kind)
	{
		Hashtable clean = new Hashtable();
		foreach (DictionaryEntry entry in args) clean[entry.Key.ToString().ToLowerInvariant()] = entry.Value;
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = clean;
		tween.elapsed = -GetFloat(clean, "delay", 0f);
	}

	void Update()
	{
		if (stopped || args == null) return;
		// Movement always uses scaled game time here, because the ignoretimescale argument is
		// never read; iTween can run a tween on real time instead.
		elapsed += Time.deltaTime;
		if (elapsed < 0f) return;
		if (!started) Begin();
		while (!stopped && elapsed >= duration)
		{
			Apply(reverse ? 0f : 1f);
			if (loopType == LoopType.none)
			{
				Dispose();
			}
			else
			{
				elapsed = duration > 0f ? elapsed - duration : 0f;
				if (loopType == LoopType.pingPong) reverse = !reverse;
			}
			// Only oncomplete is sent in this stub, and onstart and onupdate arguments are
			// ignored, while iTween calls those as well.
			SendCallback("oncomplete");
			if (duration <= 0f) return;
		}
		if (!stopped) Apply(reverse ? 1f - elapsed / duration : elapsed / duration);
	}

	private void Dispose()
	{
		stopped = true;
		Destroy(this);
	}

	private void Begin()
	{
		started = true;
		// A newer tween of the same kind on the object replaces a running one.
		foreach (iTween other in GetComponents<iTween>())
		{
			if (other != this && other.started && !other.stopped && other.kind == kind) other.Dispose();
		}
		isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
		easeType = args.ContainsKey("easetype") ? ToEnum<EaseType>(args["easetype"]) : EaseType.easeOutExpo;
		loopType = args.ContainsKey("looptype") ? ToEnum<LoopType>(args["looptype"]) : LoopType.none;

		from = Current();
		to = from;
		string key = kind == Kind.Move ? "position" : kind == Kind.Rotate ? "rotation" : "scale";
		if (args.ContainsKey(key)) to = (Vector3)args[key];
		if (args.ContainsKey("x")) to.x = GetFloat(args, "x", 0f);
		if (args.ContainsKey("y")) to.y = GetFloat(args, "y", 0f);
		if (args.ContainsKey("z")) to.z = GetFloat(args, "z", 0f);
		if (kind == Kind.Rotate)
		{
			// Each angle turns the short way round.
			to = new Vector3(from.x + ShortAngle(from.x, to.x), from.y + ShortAngle(from.y, to.y), from.z + ShortAngle(from.z, to.z));
		}

		float distance = Vector3.Distance(from, to);
		// A path is walked along straight segments in this stub, while iTween curves through its
		// points as a Catmull-Rom spline.
		if (kind == Kind.Move && args["path"] is Vector3[])
		{
			Vector3[] points = (Vector3[])args["path"];
			bool moveToPath = !args.ContainsKey("movetopath") || (bool)args["movetopath"];
			// With movetopath the tween first travels from where the object is to the path's start.
			if (moveToPath && points.Length > 0 && points[0] != from)
			{
				path = new Vector3[points.Length + 1];
				path[0] = from;
				Array.Copy(points, 0, path, 1, points.Length);
			}
			else
			{
				path = (Vector3[])points.Clone();
			}
			pathLengths = new float[path.Length];
			distance = 0f;
			for (int i = 1; i < path.Length; i++)
			{
				distance += Vector3.Distance(path[i - 1], path[i]);
				pathLengths[i] = distance;
			}
		}

		float speed = GetFloat(args, "speed", 0f);
		duration = speed > 0f ? distance / speed : GetFloat(args, "time", 1f);
	}

	private Vector3 Current()
	{
		switch (kind)
		{
			case Kind.Move:
				return isLocal ? transform.localPosition : transform.position;
			case Kind.Rotate:
				return isLocal ? transform.localEulerAngles : transform.eulerAngles;
			default:
				return transform.localScale;
		}
	}

	private void Apply(float percentage)
	{
		float t = Ease(easeType, Math.Clamp(percentage, 0f, 1f));
		Vector3 value = path != null ? PointOnPath(t) : Vector3.LerpUnclamped(from, to, t);
		switch (kind)
		{
			case Kind.Move:
				if (isLocal) transform.localPosition = value;
				else transform.position = value;
				break;
			case Kind.Rotate:
				if (isLocal) transform.localRotation = Quaternion.Euler(value);
				else transform.rotation = Quaternion.Euler(value);
				break;
			default:
				transform.localScale = value;
				break;
		}
	}

	/// <summary>The point at a share t of the path's length, along straight segments.</summary>
	private Vector3 PointOnPath(float t)
	{
		if (path.Length == 0) return from;
		float total = pathLengths[path.Length - 1];
		if (path.Length == 1 || total <= 0f) return path[0];
		float along = Math.Clamp(t, 0f, 1f) * total;
		for (int i = 1; i < path.Length; i++)
		{
			if (along <= pathLengths[i] || i == path.Length - 1)
			{
				float segment = pathLengths[i] - pathLengths[i - 1];
				float share = segment > 0f ? (along - pathLengths[i - 1]) / segment : 1f;
				return Vector3.LerpUnclamped(path[i - 1], path[i], share);
			}
		}
		return path[path.Length - 1];
	}

	private void SendCallback(string name)
	{
		object method = args[name];
		if (method == null) return;
		GameObject target = args[name + "target"] as GameObject;
		if (target == null) target = gameObject;
		if (target == null) return;
		object parameter = args[name + "params"];
		if (parameter != null) target.SendMessage(method.ToString(), parameter, SendMessageOptions.DontRequireReceiver);
		else target.SendMessage(method.ToString(), SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>The eased share of the way at time share t. Curves not listed run linearly.</summary>
	private static float Ease(EaseType type, float t)
	{
		switch (type)
		{
			case EaseType.easeInQuad: return t * t;
			case EaseType.easeOutQuad: return 1f - (1f - t) * (1f - t);
			case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
			case EaseType.easeInCubic: return t * t * t;
			case EaseType.easeOutCubic: return 1f - MathF.Pow(1f - t, 3f);
			case EaseType.easeInOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - 4f * MathF.Pow(1f - t, 3f);
			case EaseType.easeInSine: return 1f - MathF.Cos(t * MathF.PI / 2f);
			case EaseType.easeOutSine: return MathF.Sin(t * MathF.PI / 2f);
			case EaseType.easeInOutSine: return (1f - MathF.Cos(t * MathF.PI)) / 2f;
			case EaseType.easeInExpo: return t <= 0f ? 0f : MathF.Pow(2f, 10f * (t - 1f));
			case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - MathF.Pow(2f, -10f * t);
			// In this stub the quart, quint, circ, spring, bounce, back, elastic and punch curves
			// all land here and run linearly, while iTween gives each of them its own shape.
			default: return t;
		}
	}

	private static float GetFloat(Hashtable table, string key, float fallback)
	{
		object value = table[key];
		return value == null ? fallback : Convert.ToSingle(value);
	}

	private static T ToEnum<T>(object value) where T : struct
	{
		if (value is T) return (T)value;
		return (T)Enum.Parse(typeof(T), value.ToString(), true);
	}

	/// <summary>The turn from angle a to angle b the short way round, in -180..180.</summary>
	private static float ShortAngle(float a, float b)
	{
		float d = (b - a) % 360f;
		if (d > 180f) d -= 360f;
		else if (d < -180f) d += 360f;
		return d;
	}
}
