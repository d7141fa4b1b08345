// Stand-in for Unity's immediate-mode GUI (GUI, GUISkin, GUIStyle): nothing is drawn; a button is pressed by the host's mouse.
namespace UnityEngine
{
	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();

		public static void Label(Rect position, string text) { }
		// True in the frame the mouse button goes down inside position (GUI y counts from the top of the screen).
		public static bool Button(Rect position, string text)
		{
			Vector3 m = Input.mousePosition;
			float y = Screen.height - m.y;
			return Input.GetMouseButtonDown(0) && m.x >= position.x && m.x < position.x + position.width && y >= position.y && y < position.y + position.height;
		}
	}
}
