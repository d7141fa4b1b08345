/*
 * Serializable per-language entry pairing a locale code with a font, scale and line spacing.
 */
using UnityEngine;

[System.Serializable]
public class LocalData {
	public string localCode;
	public Font font;
	public float defaultFontScale;
	public float defaultLineSpacing;
}
