// Stand-in for UnityEngine's object model (Unity is not rebuilt here): names, destroyed-equals-null, Instantiate, Destroy, Find.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		internal string m_name = "";
		internal bool destroyed;

		public string name
		{
			get { return this is Component c && !ReferenceEquals(c.m_gameObject, null) ? c.m_gameObject.m_name : m_name; }
			set { if (this is Component c && !ReferenceEquals(c.m_gameObject, null)) c.m_gameObject.m_name = value; else m_name = value; }
		}
		public override string ToString() { return destroyed ? "null" : name + " (" + GetType().FullName + ")"; }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		// Destroy takes effect at the end of the frame, or `t` seconds of game time later.
		public static void Destroy(Object obj, float t = 0f)
		{
			if (IsNull(obj)) return;
			PlayerLoop.pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + Math.Max(0f, t)));
		}
		public static void DestroyImmediate(Object obj) { PlayerLoop.DestroyNow(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// For a child object this marks the root of its hierarchy. Unity only logs a warning
			// that DontDestroyOnLoad works for root objects.
			if (go != null) go.transform.root.gameObject.sceneHandle = SceneManagement.SceneManager.DontDestroyHandle;
		}

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}
		public static T[] FindObjectsOfType<T>() where T : Object { return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o); }
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject go in PlayerLoop.gameObjects) {
				if (go.destroyed || !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.components) if (type.IsInstanceOfType(c)) found.Add(c);
			}
			return found.ToArray();
		}

		public static Object Instantiate(Object original) { return Clone(original, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, new KeyValuePair<Vector3, Quaternion>(position, rotation)); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }

		// Copies the hierarchy with its components' serialized state; references into the copy are remapped to the copy.
		static Object Clone(Object original, KeyValuePair<Vector3, Quaternion>? pose)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
			if (srcGo == null) {
				var assetCopy = (Object)RuntimeHelpers.GetUninitializedObject(original.GetType());
				CopyFields(original, assetCopy, original.GetType(), new Dictionary<object, object>(ReferenceEqualityComparer.Instance), 0);
				assetCopy.m_name = original.m_name + "(Clone)";
				return assetCopy;
			}
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root;
			PlayerLoop.deferAwake++;
			try {
				root = Shell(srcGo, null, map);
				foreach (var pair in new List<KeyValuePair<object, object>>(map))
					if (pair.Key is Component sc && !(sc is Transform)) CopyFields(sc, pair.Value, sc.GetType(), map, 0);
				root.m_name = srcGo.m_name + "(Clone)";
				Transform t = root.transform, st = srcGo.transform;
				if (pose.HasValue) { t.position = pose.Value.Key; t.rotation = pose.Value.Value; }
				else { t.position = st.position; t.rotation = st.rotation; }
			} finally { PlayerLoop.deferAwake--; }
			PlayerLoop.FlushAwake();
			return map[original] as Object;
		}

		static GameObject Shell(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			var go = new GameObject(src.m_name);
			go.tag = src.tag; go.layer = src.layer; go.m_active = src.m_active;
			if (src.transform is RectTransform) go.AddComponent<RectTransform>();
			go.transform.CopyLocal(src.transform);
			if (parent != null) go.transform.SetParent(parent, false);
			map[src] = go; map[src.transform] = go.transform;
			foreach (Component c in src.components) {
				if (c is Transform) continue;
				map[c] = go.AddNew(c.GetType(), c is Behaviour b ? b.m_enabled : true);
			}
			foreach (Transform child in src.transform.children) Shell(child.gameObject, go.transform, map);
			return go;
		}

		// Unity copies a script's serialized fields (public or [SerializeField]); an engine component keeps all its state.
		internal static bool IsEngine(Type t) { return t.Assembly == typeof(Object).Assembly; }
		static bool Serialized(FieldInfo f, bool engine)
		{
			if (f.IsNotSerialized || f.IsInitOnly && !engine) return false;
			return engine || f.IsPublic || f.IsDefined(typeof(SerializeField), true);
		}

		// A new script's serialized fields are filled as Unity's serializer fills them: "" for a
		// string, empty arrays and lists, a new object of a [Serializable] class.
		internal static void FillSerialized(object obj, int depth)
		{
			if (depth > 7) return;
			for (Type t = obj.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (!Serialized(f, false) || f.GetValue(obj) != null || !SerializedType(f.FieldType, false)) continue;
					Type ft = f.FieldType;
					object v = ft == typeof(string) ? "" : ft.IsArray ? Array.CreateInstance(ft.GetElementType(), 0) : Activator.CreateInstance(ft);
					if (!(v is string) && !(v is Array) && !(v is IList)) FillSerialized(v, depth + 1);
					f.SetValue(obj, v);
				}
		}

		static bool SerializedType(Type t, bool element)
		{
			if (t == typeof(string)) return true;
			if (element) return t.IsValueType || typeof(Object).IsAssignableFrom(t) || SerializedType(t, false) && !t.IsArray && !t.IsGenericType;
			if (t.IsArray) return t.GetArrayRank() == 1 && SerializedType(t.GetElementType(), true);
			if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && SerializedType(t.GetGenericArguments()[0], true);
			return t.IsClass && !t.IsAbstract && t.IsSerializable && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t)
				&& (t.Namespace == null || !t.Namespace.StartsWith("System")) && t.GetConstructor(Type.EmptyTypes) != null;
		}

		static void CopyFields(object src, object dst, Type type, Dictionary<object, object> map, int depth)
		{
			for (Type t = type; t != null && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType) {
				bool engine = IsEngine(t);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (!Serialized(f, engine)) continue;
					object v = f.GetValue(src);
					if (CloneValue(v, map, depth, engine, out object copy)) f.SetValue(dst, copy);
				}
			}
		}

		// False when the value is not one Unity would copy (the clone keeps its own initial value).
		static bool CloneValue(object v, Dictionary<object, object> map, int depth, bool engine, out object copy)
		{
			copy = v;
			// A null copies as null, so a [Serializable] class field that was set to null on the
			// source stays null in the clone. Unity's serializer does not keep null for such a
			// field and gives the clone a new object.
			if (v == null || v is string) return true;
			if (v is Object o) { if (map.TryGetValue(o, out object m)) copy = m; return true; }
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || depth > 10) return true;
			if (v is Delegate dl) {
				// An engine-held listener whose target is in the copy calls the copy, as a serialized listener would.
				Delegate r = null;
				foreach (Delegate part in dl.GetInvocationList())
					r = Delegate.Combine(r, part.Target is Object to && map.TryGetValue(to, out object mt) ? Delegate.CreateDelegate(part.GetType(), mt, part.Method) : part);
				copy = r;
				return engine;
			}
			if (v is Array a) {
				Array na = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) if (CloneValue(a.GetValue(i), map, depth + 1, engine, out object e)) na.SetValue(e, i);
				copy = na; return true;
			}
			if (t.IsGenericType && (t.GetGenericTypeDefinition() == typeof(List<>) || engine && v is IDictionary)) {
				object nl = Activator.CreateInstance(t);
				if (v is IDictionary d) {
					foreach (DictionaryEntry e in d)
						if (CloneValue(e.Key, map, depth + 1, engine, out object k) && CloneValue(e.Value, map, depth + 1, engine, out object val)) ((IDictionary)nl)[k] = val;
				} else {
					foreach (object e in (IList)v) ((IList)nl).Add(CloneValue(e, map, depth + 1, engine, out object ne) ? ne : null);
				}
				copy = nl; return true;
			}
			// Any struct is copied field by field here. Unity copies a script's own struct type
			// only when it is marked [Serializable], so an unmarked one would keep its initial
			// value in the clone.
			if (t.IsValueType || t.IsSerializable || engine) {
				// Two fields that share one [Serializable] object share one copy here. Unity's
				// default serializer stores each inline, so the clone would get two separate
				// objects.
				if (!t.IsValueType && map.TryGetValue(v, out object seen)) { copy = seen; return true; }
				copy = t.IsValueType ? v : RuntimeHelpers.GetUninitializedObject(t);
				if (!t.IsValueType) map[v] = copy;
				for (Type bt = t; bt != null && bt != typeof(object) && bt != typeof(ValueType); bt = bt.BaseType)
					foreach (FieldInfo f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (CloneValue(f.GetValue(v), map, depth + 1, engine || IsEngine(bt), out object fv)) f.SetValue(copy, fv);
				return true;
			}
			return false;
		}
	}
}
