// Stand-in for Unity's UI module (UnityEngine.UI): data holders, no drawing; a host or test presses a button with onClick.Invoke().
using UnityEngine.Events;

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform)), RequireComponent(typeof(CanvasRenderer))]
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public Material material;
	}

	public class MaskableGraphic : Graphic { }

	public class Image : MaskableGraphic
	{
		public Sprite sprite;
		public bool preserveAspect;
		float fill = 1f;

		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }

		// Sizes the rect to the sprite's pixel size.
		public void SetNativeSize()
		{
			RectTransform rt = transform as RectTransform;
			if (sprite != null && rt != null) rt.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
		}
	}

	public class Text : MaskableGraphic
	{
		public string text = "";
		public Font font;
		public int fontSize = 14;
		public float lineSpacing = 1f;
		public bool resizeTextForBestFit;
		public int resizeTextMaxSize = 40;
	}

	[RequireComponent(typeof(RectTransform))]
	public class Selectable : Behaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	// Values are kept within min and max (rounded when wholeNumbers).
	public class Slider : Selectable
	{
		public float minValue;
		public float maxValue = 1f;
		public bool wholeNumbers;
		float current;

		public float value
		{
			get { return current; }
			set
			{
				current = Mathf.Clamp(value, minValue, maxValue);
				if (wholeNumbers) current = Mathf.Round(current);
			}
		}
	}
}
