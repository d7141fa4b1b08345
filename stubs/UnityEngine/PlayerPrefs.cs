// Stand-in for UnityEngine.PlayerPrefs: values kept in a file under Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		// key -> (type 'i'/'f'/'s', value as text); a line of the file is "type\tbase64(key)\tbase64(value)".
		static readonly Dictionary<string, KeyValuePair<char, string>> values = new Dictionary<string, KeyValuePair<char, string>>();
		static string loadedFrom;

		static Dictionary<string, KeyValuePair<char, string>> Values
		{
			get
			{
				// Prefs live in a file under persistentDataPath here, while Unity keeps them in a
				// platform store such as the Windows registry.
				string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
				if (file != loadedFrom)
				{
					values.Clear();
					loadedFrom = file;
					if (File.Exists(file))
						foreach (string line in File.ReadAllLines(file))
						{
							string[] parts = line.Split('\t');
							if (parts.Length == 3 && parts[0].Length == 1)
								values[Decode(parts[1])] = new KeyValuePair<char, string>(parts[0][0], Decode(parts[2]));
						}
				}
				return values;
			}
		}

		static string Encode(string s) { return Convert.ToBase64String(Encoding.UTF8.GetBytes(s ?? "")); }
		static string Decode(string s) { return Encoding.UTF8.GetString(Convert.FromBase64String(s)); }

		static string Get(string key, char type)
		{
			KeyValuePair<char, string> v;
			return Values.TryGetValue(key, out v) && v.Key == type ? v.Value : null;
		}

		static void Set(string key, char type, string value)
		{
			Values[key] = new KeyValuePair<char, string>(type, value);
			// Each set rewrites the file at once, whereas Unity holds changes in memory until Save
			// or a normal quit.
			Save();
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0) { string v = Get(key, 'i'); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
		public static float GetFloat(string key, float defaultValue = 0f) { string v = Get(key, 'f'); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, 's') ?? defaultValue; }
		public static void SetInt(string key, int value) { Set(key, 'i', value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, 's', value ?? ""); }

		public static void Save()
		{
			var lines = new List<string>();
			foreach (var pair in Values)
				lines.Add(pair.Value.Key + "\t" + Encode(pair.Key) + "\t" + Encode(pair.Value.Value));
			string temp = loadedFrom + ".tmp";
			File.WriteAllLines(temp, lines);
			File.Move(temp, loadedFrom, true);
		}
	}
}
