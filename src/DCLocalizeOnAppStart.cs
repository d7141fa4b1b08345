using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Localize widget automatically translates its widget's text
/// using the localization on enable or target change.
/// </summary>

public class DCLocalizeOnAppStart : MonoBehaviour
{
	/// <summary>
	/// Localization key is used by the label to automatically translate its contents.
	/// </summary>
	
	public string key;
	
	bool mStarted = false;
	
	/// <summary>
	/// Localize the widget when the target language changes.
	/// </summary>
	
	void OnEnable() 
	{
		// Resets the language on every enable, before any translation is made.
		string languageCode = SettingData.GetLanCodeAtAppStart();
		Localization.language = languageCode;
		
		// The first enable only sets the language; Start then does the first translation.
		if (mStarted) OnLocalize(); 
	}
	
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
			Text uiText = GetComponent<Text>();
			if (uiText != null)
			{
				// The label text becomes the key and is kept for later calls.
				key = uiText.text;
			}
			TextMesh textMesh  = GetComponent<TextMesh>();
			if (textMesh != null)
			{
				// When both a Text and a TextMesh are present, the TextMesh text wins.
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
		}
	}
}
