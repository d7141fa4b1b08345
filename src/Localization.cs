using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Text of the current language from the table Resources/Localization.txt: a header row of
/// language codes, then one row per key, columns split by tabs. Missing text falls back to
/// English, then to the key itself.
/// </summary>
public static class Localization
{
	static string mLanguage = "english";
	static List<string> languages;
	static Dictionary<string, string[]> table;

	// Setting the language tells every active object through the "OnLocalize" message.
	public static string language
	{
		get { return mLanguage; }
		set
		{
			mLanguage = value;
			foreach (GameObject go in Object.FindObjectsOfType<GameObject>())
			{
				go.SendMessage("OnLocalize", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public static string Get(string key)
	{
		if (table == null)
		{
			Load();
		}
		string[] row;
		if (key == null || !table.TryGetValue(key, out row))
		{
			return key;
		}
		int column = languages.IndexOf(mLanguage);
		if (column > 0 && column < row.Length && row[column].Length > 0)
		{
			return row[column];
		}
		column = languages.IndexOf("english");
		if (column > 0 && column < row.Length && row[column].Length > 0)
		{
			return row[column];
		}
		return key;
	}

	static void Load()
	{
		languages = new List<string>();
		table = new Dictionary<string, string[]>();
		TextAsset asset = Resources.Load<TextAsset>("Localization");
		if (asset == null)
		{
			return;
		}
		string[] lines = asset.text.Replace("\r", "").Split('\n');
		languages.AddRange(lines[0].Split('\t'));
		for (int i = 1; i < lines.Length; i++)
		{
			string[] row = lines[i].Replace("\\n", "\n").Split('\t');
			if (row[0].Length > 0)
			{
				table[row[0]] = row;
			}
		}
	}
}
