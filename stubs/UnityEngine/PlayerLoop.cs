// Stand-in for the Unity player loop (Unity is not rebuilt here): the host registers scenes, sets input and steps frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		// Exceptions game code threw inside a message or coroutine (also written to Console.Error); Reset clears it.
		public static List<Exception> Errors = new List<Exception>();

		internal static readonly List<GameObject> gameObjects = new List<GameObject>();
		internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
		static readonly List<Behaviour> awakeQueue = new List<Behaviour>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static int deferAwake;
		static bool inStep, quitSent;

		public static void RegisterScene(string name, int buildIndex, Action build) { SceneManager.Register(name, buildIndex, build); }
		public static void LoadFirstScene() { SceneManager.Load(null, 0, LoadSceneMode.Single); }

		public static bool QuitRequested { get; private set; }
		public static void RequestQuit()
		{
			QuitRequested = true;
			if (!inStep) SendQuit();
		}
		static void SendQuit()
		{
			if (quitSent) return;
			quitSent = true;
			foreach (Behaviour b in behaviours.ToArray()) if (b.awoken && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnApplicationQuit");
		}

		// The app going to the background (true) or coming back (false): OnApplicationPause on every active script.
		public static void SetPaused(bool paused)
		{
			foreach (Behaviour b in behaviours.ToArray()) if (b.awoken && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnApplicationPause", paused);
		}

		public static void SetKey(KeyCode key, bool down) { if (down) Input.setKeys.Add(key); else Input.setKeys.Remove(key); }
		public static void SetMouse(Vector3 position, bool leftButtonDown) { Input.setMousePosition = position; Input.setMouse = leftButtonDown; }
		public static void SetTouches(params Touch[] touches) { Input.setTouches = touches ?? new Touch[0]; }

		public static void Step(float deltaTime = 1f / 60f)
		{
			inStep = true;
			try {
				Time.Advance(deltaTime);
				Input.NextFrame();
				SceneManager.ProcessPending();
				foreach (Behaviour b in behaviours.ToArray()) {
					if (b.started || !b.awoken || b.destroyed || !b.isActiveAndEnabled) continue;
					b.started = true;
					Call(b, "Start");
				}
				while (Time.fixedDeltaTime > 0f && Time.m_fixedTime + Time.fixedDeltaTime <= Time.m_time + 1e-4f) {
					Time.m_fixedTime += Time.fixedDeltaTime;
					Time.inFixedStep = true;
					try { Broadcast("FixedUpdate"); } finally { Time.inFixedStep = false; }
				}
				Broadcast("Update");
				Resume(0);
				Broadcast("LateUpdate");
				Broadcast("OnGUI");
				Resume(1);
				// Pending destroys run only after OnGUI and the end-of-frame coroutines. An object
				// destroyed in Update therefore still gets OnGUI and reads as non-null at the end
				// of that frame. Unity destroys it before rendering.
				for (bool again = true; again; ) {
					again = false;
					foreach (var d in pendingDestroys.ToArray()) {
						if (d.Value > Time.m_time) continue;
						pendingDestroys.Remove(d);
						DestroyNow(d.Key);
						again = true;
					}
				}
			} finally { inStep = false; }
			if (QuitRequested) SendQuit();
		}

		public static void Run(float seconds, float deltaTime = 1f / 60f)
		{
			int frames = (int)Math.Ceiling(seconds / deltaTime - 1e-4);
			for (int i = 0; i < frames && !QuitRequested; i++) Step(deltaTime);
		}

		public static bool RunUntil(Func<bool> condition, float maxSeconds, float deltaTime = 1f / 60f)
		{
			if (condition()) return true;
			int frames = (int)Math.Ceiling(maxSeconds / deltaTime - 1e-4);
			for (int i = 0; i < frames && !QuitRequested; i++) {
				Step(deltaTime);
				if (condition()) return true;
			}
			return false;
		}

		public static void Reset()
		{
			foreach (GameObject go in gameObjects) {
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			gameObjects.Clear(); behaviours.Clear(); coroutines.Clear(); pendingDestroys.Clear(); awakeQueue.Clear();
			deferAwake = 0;
			QuitRequested = quitSent = false;
			SceneManager.Reset();
			Time.Reset();
			Input.Reset();
			Resources.ClearRegistrations();
			Errors.Clear();
		}

		internal static void Report(Exception e)
		{
			if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			Errors.Add(e);
			Console.Error.WriteLine(e);
		}
		internal static void Guard(Action a)
		{
			try { a(); } catch (Exception e) { Report(e); }
		}

		// ---- messages ----

		internal static MethodInfo FindMethod(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
			return methods[(type, name)] = found;
		}

		static void Invoke(Behaviour target, MethodInfo m, object value)
		{
			try {
				object r = m.Invoke(target, m.GetParameters().Length == 1 ? new[] { value } : null);
				if (r is IEnumerator e && target is MonoBehaviour mb && !mb.destroyed && mb.gameObject.activeInHierarchy) mb.StartCoroutine(e);
			} catch (Exception e) { Report(e); }
		}

		internal static void Call(Behaviour b, string name, object value = null)
		{
			MethodInfo m = FindMethod(b.GetType(), name);
			if (m != null) Invoke(b, m, value);
		}

		// SendMessage: every MonoBehaviour of the object that has the method, enabled or not; false when none had it.
		internal static bool Message(GameObject go, string name, object value)
		{
			bool any = false;
			foreach (Component c in go.components.ToArray()) {
				if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
				MethodInfo m = FindMethod(mb.GetType(), name);
				if (m == null) continue;
				any = true;
				Invoke(mb, m, value);
			}
			return any;
		}

		static void Broadcast(string name)
		{
			foreach (Behaviour b in behaviours.ToArray())
				if (b.started && !b.destroyed && b.isActiveAndEnabled) Call(b, name);
		}

		// ---- life cycle ----

		internal static void Added(Behaviour b)
		{
			behaviours.Add(b);
			if (!b.gameObject.activeInHierarchy) return;
			if (deferAwake > 0) awakeQueue.Add(b); else Awaken(b);
		}

		static void Awaken(Behaviour b)
		{
			if (b.awoken || b.destroyed) return;
			b.awoken = true;
			Call(b, "Awake");
			if (b.m_enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
		}

		internal static void FlushAwake()
		{
			while (deferAwake == 0 && awakeQueue.Count > 0) {
				Behaviour[] queued = awakeQueue.ToArray();
				awakeQueue.Clear();
				foreach (Behaviour b in queued) if (!b.destroyed && b.gameObject.activeInHierarchy) Awaken(b);
			}
		}

		static void Hierarchy(GameObject go, List<GameObject> list, bool activeOnly)
		{
			list.Add(go);
			foreach (Transform c in go.m_transform.children) if (!activeOnly || c.gameObject.m_active) Hierarchy(c.gameObject, list, activeOnly);
		}

		// After SetActive or a parent change: OnEnable (Awake first, once) or OnDisable down the part of the hierarchy that changed.
		internal static void ActiveChanged(GameObject go, bool was)
		{
			bool now = go.activeInHierarchy;
			if (now == was || go.destroyed) return;
			var list = new List<GameObject>();
			Hierarchy(go, list, true);
			foreach (GameObject g in list) {
				foreach (Component c in g.components.ToArray()) {
					if (!(c is Behaviour b) || b.destroyed) continue;
					if (now) {
						if (!g.activeInHierarchy) break;
						if (!b.awoken) { if (deferAwake > 0) awakeQueue.Add(b); else Awaken(b); }
						else if (b.m_enabled) Call(b, "OnEnable");
					} else {
						if (b.awoken && b.m_enabled) Call(b, "OnDisable");
						if (b is MonoBehaviour mb) StopCoroutines(mb, co => true);
					}
				}
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			if (obj is GameObject go) {
				var list = new List<GameObject>();
				Hierarchy(go, list, false);
				if (go.activeInHierarchy) {
					go.m_active = false;
					ActiveChanged(go, true);
				}
				foreach (GameObject g in list)
					foreach (Component c in g.components.ToArray())
						if (c is Behaviour b && b.awoken && !b.destroyed) Call(b, "OnDestroy");
				foreach (GameObject g in list) {
					foreach (Component c in g.components) { c.destroyed = true; if (c is MonoBehaviour mb) StopCoroutines(mb, co => true); }
					g.destroyed = true;
				}
				go.m_transform.m_parent?.children.Remove(go.m_transform);
				gameObjects.RemoveAll(g => g.destroyed);
				behaviours.RemoveAll(b => b.destroyed);
			} else if (obj is Transform) {
				Debug.LogError("Destroying the transform component is not allowed; destroy the GameObject instead.");
			} else if (obj is Component c) {
				if (c is Behaviour b) {
					if (b.awoken && b.m_enabled && c.gameObject.activeInHierarchy) Call(b, "OnDisable");
					if (b is MonoBehaviour mb) StopCoroutines(mb, co => true);
					if (b.awoken) Call(b, "OnDestroy");
					behaviours.Remove(b);
				}
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			} else obj.destroyed = true;
		}

		// ---- coroutines ----

		// Runs a coroutine until it yields something to wait for; a yielded IEnumerator runs nested, at once.
		internal static void Advance(Coroutine co)
		{
			while (!co.done) {
				if (co.stack.Count == 0) { Finish(co); return; }
				IEnumerator top = co.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); } catch (Exception e) { Report(e); Finish(co); return; }
				if (co.done) return;
				if (!moved) { co.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator inner) { co.stack.Push(inner); continue; }
				co.waitFor = y;
				co.yieldFrame = Time.frameCount;
				if (y is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
				return;
			}
		}

		static void Finish(Coroutine co)
		{
			co.done = true;
			co.stack.Clear();
			coroutines.Remove(co);
		}

		internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
		{
			foreach (Coroutine co in coroutines.ToArray()) if (co.owner == (object)owner && which(co)) Finish(co);
		}

		// phase 0: after Update; 1: end of frame.
		static void Resume(int phase)
		{
			foreach (Coroutine co in coroutines.ToArray()) {
				if (co.done) continue;
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { Finish(co); continue; }
				object w = co.waitFor;
				bool ready;
				if (w is WaitForEndOfFrame) ready = phase == 1;
				else if (phase != 0 || co.yieldFrame >= Time.frameCount) ready = false;
				else if (w is WaitForSeconds) ready = Time.time >= co.resumeAt;
				else if (w is AsyncOperation op) ready = op.isDone;
				else if (w is Coroutine other) ready = other.done;
				else ready = true;
				if (ready) Advance(co);
			}
		}
	}
}
