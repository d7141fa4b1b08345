// Stand-in for UnityEngine.Resources and TextAsset: objects the host registered, text files in a Resources folder beside the binary, blank art otherwise.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		byte[] data;

		internal TextAsset(byte[] bytes) { data = bytes; }

		public byte[] bytes { get { return data; } }
		public string text { get { using (var reader = new StreamReader(new MemoryStream(data))) return reader.ReadToEnd(); } }
		public override string ToString() { return text; }
	}

	public static class Resources
	{
		static readonly List<KeyValuePair<string, Object>> registered = new List<KeyValuePair<string, Object>>();
		// Objects made from files or as placeholders, so a path gives the same object each time.
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		// Host hook: the object that Load(path) returns when the requested type fits. The latest registration wins.
		public static void Register(string path, Object obj) { registered.Insert(0, new KeyValuePair<string, Object>(path, obj)); }

		// Called by PlayerLoop.Reset.
		public static void ClearRegistrations()
		{
			registered.Clear();
			loaded.Clear();
		}

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (path == null)
				return null;
			foreach (var r in registered)
				if (r.Key == path && r.Value != null && systemTypeInstance.IsInstanceOfType(r.Value))
					return r.Value;

			bool text = systemTypeInstance.IsAssignableFrom(typeof(TextAsset));
			string key = (text ? "TextAsset" : systemTypeInstance.FullName) + "|" + path;
			Object obj;
			if (loaded.TryGetValue(key, out obj) && obj != null)
				return obj;
			obj = text ? LoadFile(path) : Blank(systemTypeInstance);
			if (obj == null)
				return null;
			obj.name = Path.GetFileName(path);
			loaded[key] = obj;
			return obj;
		}

		// Resources/<path>.<any extension> beside the running binary, as a TextAsset.
		static TextAsset LoadFile(string path)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
			string name = Path.GetFileName(path);
			if (!Directory.Exists(dir))
				return null;
			var files = Directory.GetFiles(dir, name + ".*");
			Array.Sort(files, StringComparer.Ordinal);
			foreach (string file in files)
				if (Path.GetFileNameWithoutExtension(file) == name && !file.EndsWith(".meta"))
					return new TextAsset(File.ReadAllBytes(file));
			return null;
		}

		// Missing art comes back blank; prefabs, components and other types do not.
		static Object Blank(Type type)
		{
			if (type.IsAbstract || !(typeof(Sprite).IsAssignableFrom(type) || typeof(Texture).IsAssignableFrom(type) || typeof(AudioClip).IsAssignableFrom(type)
				|| typeof(Material).IsAssignableFrom(type) || typeof(Font).IsAssignableFrom(type) || typeof(Mesh).IsAssignableFrom(type)))
				return null;
			try { return (Object)Activator.CreateInstance(type, true); }
			catch (MissingMethodException) { return (Object)RuntimeHelpers.GetUninitializedObject(type); }
		}

		public static void UnloadAsset(Object assetToUnload) { }
	}
}
