/*
 * Sets the text of a Unity UI Text and any TextMesh on this object to Localization.Get(key), on
 * Start and on each later enable. An empty key is taken from the current text the first time, so
 * the authored text serves as the key.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("NGUI/UI/Localize")]
[ExecuteInEditMode]
public class UILocalize : MonoBehaviour {
	/// <summary>
	/// Localization key.
	/// </summary>

	public string key;

	bool mStarted = false;

	/// <summary>
	/// Manually set the label value.
	/// </summary>

	public string value { set { if (!string.IsNullOrEmpty(value)) { 
                    Text uiText = GetComponent<Text>();
                    TextMesh textMesh = GetComponent<TextMesh>();
                    if(uiText != null){
                        uiText.text = value;
                    }
                    if(textMesh != null){
                        textMesh.text = value; 
                    }
                }
        }
    }
    /// <summary>
    /// Enables before Start are skipped, so Start does the first localization.
    /// </summary>
    void OnEnable () { if (mStarted) OnLocalize(); }
	
	/// <summary>
	/// Localize the widgets on start().
	/// </summary>

	void Start () 
    { 
         mStarted = true; 
         OnLocalize(); 
    }

	/// <summary>
	/// Localize all widgets.
	/// </summary>

	void OnLocalize ()
    {
		// Localize the widget
		if (string.IsNullOrEmpty(key)) 
        {
            Text uiText = GetComponent<Text>();
             if (uiText != null) key = uiText.text;
             TextMesh textMesh = GetComponent<TextMesh>();
             // When both components exist, the TextMesh text wins as the key. The key is kept
             // afterwards, so later passes translate the original text rather than the translated
             // one.
             if (textMesh != null) key = textMesh.text; 
        }

		if (!string.IsNullOrEmpty(key)) this.value = Localization.Get(key);
	}
}
