// Stand-in for UnityEngine.GameObject (Unity is not rebuilt here): components, activation, messages, lookups by name and tag.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	// Thrown when a script reads the transform of a GameObject that was destroyed.
	public class MissingReferenceException : Exception
	{
		public MissingReferenceException(string message) : base(message) { }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal Transform m_transform;
		internal bool m_active = true;
		internal int sceneHandle;
		/// <summary>
		/// This is a plain field, so any string can be set. Unity's tag setter throws a
		/// UnityException for a tag that is not defined in the project.
		/// </summary>
		public string tag = "Untagged";
		/// <summary>
		/// This is a plain field with no range check. Unity's layer setter rejects a value outside
		/// 0 to 31 with an error.
		/// </summary>
		public int layer;

		public GameObject(string name)
		{
			m_name = name;
			sceneHandle = SceneManager.HandleForNewObjects;
			Attach(new Transform());
			PlayerLoop.gameObjects.Add(this);
		}

		public Transform transform { get { if (destroyed) throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it."); return m_transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return m_active; } }
		public bool activeInHierarchy { get { return m_active && (m_transform.m_parent == null || m_transform.m_parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (m_active == value) return;
			bool was = activeInHierarchy;
			m_active = value;
			PlayerLoop.ActiveChanged(this, was);
		}

		internal void Attach(Component c)
		{
			c.m_gameObject = this;
			if (c is Transform t) { m_transform = t; components.Insert(0, t); }
			else components.Add(c);
		}

		// Creates and attaches a component; a behaviour on an active object is awoken (Awake, OnEnable) at once.
		internal Component AddNew(Type type, bool enabled)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			if (!IsEngine(type)) FillSerialized(c, 0);
			if (c is Behaviour b) b.m_enabled = enabled;
			Attach(c);
			if (c is Behaviour nb) PlayerLoop.Added(nb);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			if (typeof(Transform).IsAssignableFrom(type)) {
				if (type == typeof(RectTransform) && !(m_transform is RectTransform)) {
					var rt = new RectTransform();
					Transform old = m_transform;
					components.Remove(old);
					Attach(rt);
					rt.TakeOver(old);
					old.destroyed = true;
				}
				return m_transform;
			}
			foreach (RequireComponent a in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(a.m_Type0) == null) AddComponent(a.m_Type0);
			return AddNew(type, true);
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T[] GetComponents<T>() { return Array.ConvertAll(GetComponents(typeof(T)), c => (T)(object)c); }
		public Component[] GetComponents(Type type) { return components.FindAll(c => type.IsInstanceOfType(c)).ToArray(); }

		public T GetComponentInChildren<T>(bool includeInactive = false) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
		public Component GetComponentInChildren(Type type, bool includeInactive = false)
		{
			Component[] all = GetComponentsInChildren(type, includeInactive);
			return all.Length > 0 ? all[0] : null;
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)(object)c); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
		{
			var found = new List<Component>();
			Collect(this, type, includeInactive, found);
			return found.ToArray();
		}
		static void Collect(GameObject go, Type type, bool includeInactive, List<Component> found)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			found.AddRange(go.GetComponents(type));
			foreach (Transform child in go.m_transform.children) Collect(child.gameObject, type, includeInactive, found);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!PlayerLoop.Message(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// Active objects only; a name with slashes is a path from a root object.
		public static GameObject Find(string name)
		{
			string first = name.TrimStart('/'), rest = null;
			int slash = first.IndexOf('/');
			if (slash >= 0) { rest = first.Substring(slash + 1); first = first.Substring(0, slash); }
			foreach (GameObject go in PlayerLoop.gameObjects) {
				if (go.destroyed || !go.activeInHierarchy || go.m_name != first) continue;
				if (rest == null && !name.StartsWith("/")) return go;
				if (go.m_transform.m_parent != null) continue;
				if (rest == null) return go;
				Transform t = go.m_transform.Find(rest);
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}
		/// <summary>
		/// An undefined tag gives an empty array here, and FindGameObjectWithTag gives null. Unity
		/// throws a UnityException for a tag that is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return PlayerLoop.gameObjects.FindAll(go => !go.destroyed && go.tag == tag && go.activeInHierarchy).ToArray();
		}
	}
}
