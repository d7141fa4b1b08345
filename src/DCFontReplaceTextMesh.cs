/*
 * Swaps a TextMesh's font when enabled, to suit the current language. It uses the same order as
 * the UI Text variant (override, then app data, then default) but changes only the font. Awake
 * keeps the mesh's original font as that default.
 */
using UnityEngine;

public class DCFontReplaceTextMesh : MonoBehaviour {
	
	public LocalData[] opt;
	Font defaultFont;
	float defaultSize;
	float defaultLineSpace;
	TextMesh lbl;
	public string defaultLanCode = "english";

	void Awake() {
		lbl = gameObject.GetComponent<TextMesh>();
		//UI Label
		defaultFont = lbl.font;
	}

	void OnEnable() {
		OnLocalize();
	}
	LocalData GetOpt(string localCode) {
		if (opt == null)
		{
			return null;
		}
		for (int i = 0; i < opt.Length; i++) {
			if (opt[i].localCode == localCode)
			{
				return opt[i];
 			}
		}
		return null;
	}
	void OnLocalize() {
		if (lbl == null) return;

		if (Localization.language == defaultLanCode) {
			//기본 폰트
			if (defaultFont != null) {
				lbl.font = defaultFont;
				// The renderer's shared material is switched along with the font, because a
				// TextMesh draws its glyphs from the font's material.
				lbl.GetComponent<MeshRenderer>().sharedMaterial = defaultFont.material;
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
					lbl.GetComponent<MeshRenderer>().sharedMaterial = lbl.font.material;
				}
			}
		}
	}
}
