using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Localize widget automatically translates its widget's text
/// using the localization on enable or target change.
/// </summary>

public class DCLocalizeLink : MonoBehaviour
{
	/// <summary>
	/// Localization key is used by the label to automatically translate its contents.
	/// </summary>
	
	public string[] key;
	
	/// <summary>
	/// Separator placed between translated parts, never after the last one.
	/// </summary>
	[TextArea]
	public string linkString;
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
		// A null or empty key array leaves the label unchanged.
		if (key!=null && key.Length>0)
		{
			string displayTxt = string.Empty;
			for (int i = 0;i<key.Length;i++)
			{
				// With keys A and B and separator ", ", the result is "tA, tB".
				displayTxt += Localization.Get(key[i]);
				if (i<key.Length-1)
				{
					displayTxt += linkString;
				}
			}
			
			Text uiText = GetComponent<Text>();
			TextMesh textMesh  = GetComponent<TextMesh>();
			if (uiText != null)
			{
				uiText.text = displayTxt;
			}
			if (textMesh != null)
			{
				textMesh.text = displayTxt;
			}
		}
	}
}
