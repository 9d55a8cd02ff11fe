// Stand-in for the Unity engine (UnityEngine): Resources, loading the copied resource folder (src/Resources, see README.md).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object[]> _cache = new Dictionary<string, Object[]>();
		static readonly string[] _text = { ".txt", ".xml", ".json", ".bytes" };

		static readonly string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static Object Load(string path) => Load(path, typeof(Object));
		public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
		public static Object Load(string path, Type systemTypeInstance) =>
			LoadFile(path).FirstOrDefault(o => systemTypeInstance.IsInstanceOfType(o));

		public static T[] LoadAll<T>(string path) where T : Object
		{
			string dir = Path.Combine(Root, path);
			if (!Directory.Exists(dir)) return LoadFile(path).OfType<T>().ToArray();
			return Directory.GetFiles(dir).Select(f => Path.GetFileNameWithoutExtension(f)).Distinct().OrderBy(n => n, StringComparer.Ordinal)
				.SelectMany(n => LoadFile(path.TrimEnd('/') + "/" + n).OfType<T>()).ToArray();
		}

		public static ResourceRequest LoadAsync(string path) => new ResourceRequest { asset = Load(path) };
		public static void UnloadAsset(Object assetToUnload)
		{
			foreach (var e in _cache.Where(e => e.Value.Contains(assetToUnload)).ToList()) _cache.Remove(e.Key);
		}
		public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
		internal static void Reset() => _cache.Clear();

		// Every asset a path holds: a prefab, the sprite frames of a sheet, a clip or a text asset.
		static Object[] LoadFile(string path)
		{
			if (_cache.TryGetValue(path, out Object[] found)) return found;
			string b = Path.Combine(Root, path), name = Path.GetFileName(path);
			Object[] r = Array.Empty<Object>();
			if (File.Exists(b + ".prefab"))
				try { r = new Object[] { Prefab.Load(name, File.ReadAllText(b + ".prefab")) }; }
				catch (Exception e) { throw new Exception($"Resources: {path}.prefab: {e.Message}", e); }
			else if (File.Exists(b + ".png")) r = Sheet(name);
			else if (File.Exists(b + ".wav")) r = new Object[] { new AudioClip { name = name } };
			else foreach (string e in _text)
				if (File.Exists(b + e)) { r = new Object[] { new TextAsset { name = name, bytes = File.ReadAllBytes(b + e) } }; break; }
			if (r.Length > 0) _cache[path] = r;
			return r;
		}

		// Every picture is an empty placeholder: one blank frame of 100x100 pixels at 1 pixel per unit
		// (100x100 world units on the game's stage of about 1000x560 units).
		static Object[] Sheet(string name) =>
			new Object[] { new Sprite { name = name, rect = new Rect(0, 0, 100, 100), pixelsPerUnit = 1 } };
	}

	public class AsyncOperation
	{
		readonly int _frame = Time.frameCount;
		public bool isDone => Time.frameCount > _frame;
	}

	public class ResourceRequest : AsyncOperation
	{
		public Object asset;
	}
}
