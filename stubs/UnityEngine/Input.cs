// Stand-in for UnityEngine.Input (Unity is not rebuilt here): the state the host set through PlayerLoop, read per frame.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Unity's TouchPhase also has Canceled, which never occurs here.
	/// </summary>
	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum KeyCode { Escape = 27 }

	// Down/Up compare this frame's state with last frame's; the host's changes take effect at the next frame.
	public static class Input
	{
		internal static readonly HashSet<KeyCode> setKeys = new HashSet<KeyCode>();
		internal static bool setMouse;
		internal static Vector3 setMousePosition;
		internal static Touch[] setTouches = new Touch[0];
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), lastKeys = new HashSet<KeyCode>();
		static bool mouse, lastMouse;
		static Vector3 m_mousePosition;
		static Touch[] m_touches = new Touch[0];

		public static Vector3 mousePosition { get { return m_mousePosition; } }
		public static int touchCount { get { return m_touches.Length; } }
		public static Touch[] touches { get { return (Touch[])m_touches.Clone(); } }

		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !lastKeys.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !keys.Contains(key) && lastKeys.Contains(key); }
		/// <summary>
		/// Only the left button (0) exists here. Unity also reports the right and middle buttons (1
		/// and 2).
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && mouse; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouse && !lastMouse; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !mouse && lastMouse; }

		internal static void NextFrame()
		{
			lastKeys.Clear(); lastKeys.UnionWith(keys);
			keys.Clear(); keys.UnionWith(setKeys);
			lastMouse = mouse; mouse = setMouse;
			m_mousePosition = setMousePosition;
			m_touches = (Touch[])setTouches.Clone();
		}
		internal static void Reset()
		{
			setKeys.Clear(); setMouse = false; setMousePosition = Vector3.zero; setTouches = new Touch[0];
			NextFrame(); NextFrame();
		}
	}
}
