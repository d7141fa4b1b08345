// Stand-in for UnityEngine.Input (Unity is not rebuilt here): the state the host set through PlayerLoop, read per frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
		public int tapCount;
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127, UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		Mouse0 = 323, Mouse1, Mouse2
	}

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

		public static bool multiTouchEnabled = true;
		public static Vector3 mousePosition { get { return m_mousePosition; } }
		public static int touchCount { get { return m_touches.Length; } }
		public static Touch[] touches { get { return (Touch[])m_touches.Clone(); } }
		public static Touch GetTouch(int index) { return m_touches[index]; }

		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !lastKeys.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !keys.Contains(key) && lastKeys.Contains(key); }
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
