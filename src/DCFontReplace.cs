/*
 * Swaps a UI Text's font, line spacing and size to suit the current language whenever the object
 * is enabled. Awake captures the label's own font, spacing and size as defaults, and OnLocalize
 * restores them for the default language code. For other languages it combines the matching
 * override in opt with the app-wide LocalData from AppData, and the override wins.
 */
using UnityEngine;
using UnityEngine.UI;

public class DCFontReplace : MonoBehaviour
{
	public LocalData[] opt;
	Font defaultFont;
	float defaultSize;
	float defaultLineSpace;
	Text lbl;
	public string defaultLanCode = "english";

	void Awake ()
	{
		lbl = gameObject.GetComponent<Text> ();

		//UI Label
		if (lbl != null) {
			defaultFont = lbl.font;

			if (lbl.resizeTextForBestFit) {
				// With best fit on, the maximum size is the base that scaling acts on, not
				// fontSize.
				defaultSize = lbl.resizeTextMaxSize;
			} else {
				defaultSize = lbl.fontSize;
			}

			defaultLineSpace = lbl.lineSpacing;
		}
	}

	void OnEnable ()
	{
		OnLocalize ();
	}

	LocalData GetOpt (string localCode)
	{
		if (opt == null) {
			return null;
		}
		for (int i =0; i < opt.Length; i++) {
			if (opt [i].localCode == localCode) {
				return opt [i];
			}
		}
		return null;
	}

	void OnLocalize ()
	{
		if (lbl == null)
			return;

		if (Localization.language == defaultLanCode) {
			//기본 폰트
			if (defaultFont != null) {
				lbl.font = defaultFont;
				lbl.lineSpacing = defaultLineSpace;
				if (lbl.resizeTextForBestFit) {
					lbl.resizeTextMaxSize = Mathf.FloorToInt (defaultSize);
				} else {
					lbl.fontSize = Mathf.FloorToInt (defaultSize);
				}
			}
		} else {
			AppData app = AppData.Instance;
			if (app == null) {
				app = GameObject.FindObjectOfType <AppData> ();
			}
			if (app != null) {
				LocalData opt = null;
				if (this.opt != null && this.opt.Length > 0)
					opt = GetOpt (Localization.language);

				var data = app.GetLocalData (Localization.language);
				if (data != null || opt != null) {
					lbl.font = opt != null && opt.font != null ? opt.font : data != null ? data.font : defaultFont;
					lbl.lineSpacing = opt != null && opt.defaultLineSpacing > 0 ? opt.defaultLineSpacing : data == null || data.defaultLineSpacing <= 0 ? defaultLineSpace : data.defaultLineSpacing;
					if (lbl.resizeTextForBestFit) {
						// Each setting falls back on its own: the override if set (font not null,
						// values above zero), then app data, then the captured default or a scale
						// of 1. For example, defaultSize 30 with only an app scale of 1.25 gives
						// floor(37.5) = 37.
						lbl.resizeTextMaxSize = Mathf.FloorToInt (defaultSize * (opt != null && opt.defaultFontScale > 0 ? opt.defaultFontScale : data == null || data.defaultFontScale <= 0 ? 1 : data.defaultFontScale));
					} else {
						lbl.fontSize = Mathf.FloorToInt (defaultSize * (opt != null && opt.defaultFontScale > 0 ? opt.defaultFontScale : data == null || data.defaultFontScale <= 0 ? 1 : data.defaultFontScale));
					}
				}
			}
		}
	}
}
