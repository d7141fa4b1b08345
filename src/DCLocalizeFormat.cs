using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Localize widget automatically translates its widget's text
/// using the localization on enable or target change.
/// </summary>

public class DCLocalizeFormat : MonoBehaviour
{
	/// <summary>
	/// Localization key is used by the label to automatically translate its contents.
	/// </summary>
	
	public string key;

	/// <summary>
	/// Used as the format with the translation as argument {0}; empty means the translation is
	/// shown as is.
	/// </summary>
	public string formatString;
	/// <summary>
	/// Guards OnEnable so the first localization happens in Start, not before it.
	/// </summary>
	bool mStarted = false;
	
	/// <summary>
	/// Localize the widget when the target language changes.
	/// </summary>
	
	void OnEnable() { if (mStarted) OnLocalize(); }
	
	/// <summary>
	/// Localize the widget on start.
	/// </summary>
	
	void Start()
	{
		mStarted = true;
		OnLocalize();
	}
	
	/// <summary>
	/// Force-localize the widget.
	/// </summary>
	
	void OnLocalize ()
	{
		// If no localization key has been specified, use the label's text as the key
		if (string.IsNullOrEmpty(key))
		{
			// The label text becomes the key, and it is kept; later calls reuse it even after the
			// text has been translated.
			Text uiText = GetComponent<Text>();
			if (uiText != null)
			{
				key = uiText.text;
			}
			// When both a Text and a TextMesh are present, the TextMesh text wins.
			TextMesh textMesh  = GetComponent<TextMesh>();
			if (textMesh != null)
			{
				key = textMesh.text;
			}

		}

		// If we still don't have a key, leave the value as blank
		if (!string.IsNullOrEmpty(key)) value = Localization.Get(key);
	}
	
	/// <summary>
	/// Set the label's text? the translation's content using the specified arguments set.
	/// </summary>
	
	public string value
	{
		set
		{
			// Null or empty translations leave the label untouched.
			if (!string.IsNullOrEmpty(value))
			{
				if (string.IsNullOrEmpty(formatString))
				{

					Text uiText = GetComponent<Text>();
					TextMesh textMesh  = GetComponent<TextMesh>();
					if (uiText != null)
					{
						uiText.text = value;
					}
					if (textMesh != null)
					{
						textMesh.text = value;
					}
				}
				else
				{
					Text uiText = GetComponent<Text>();
					TextMesh textMesh  = GetComponent<TextMesh>();
					if (uiText != null)
					{
						// The format string must contain a valid placeholder for this call to
						// succeed, or string.Format throws.
						uiText.text = string.Format(formatString, value);
					}
					if (textMesh != null)
					{
						textMesh.text = string.Format(formatString, value);
					}

				}
			}
		}
	}
}
