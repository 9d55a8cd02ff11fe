// Stand-in for the Unity engine (UnityEngine): Resources, loading the copied resource folder (src/Resources, see README.md).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object[]> _cache = new Dictionary<string, Object[]>();
		static readonly string[] _text = { ".txt", ".xml", ".json", ".bytes" };

		static string Root
		{
			get
			{
				string r = Environment.GetEnvironmentVariable("UNITY_RESOURCES");
				return string.IsNullOrEmpty(r) ? Path.Combine(AppContext.BaseDirectory, "Resources") : r;
			}
		}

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
			else if (File.Exists(b + ".png")) r = Sheet(name, File.ReadAllBytes(b + ".png"));
			else if (File.Exists(b + ".wav")) r = new Object[] { new AudioClip { name = name } };
			else foreach (string e in _text)
				if (File.Exists(b + e)) { r = new Object[] { new TextAsset { name = name, bytes = File.ReadAllBytes(b + e) } }; break; }
			if (r.Length > 0) _cache[path] = r;
			return r;
		}

		// An empty file is one blank frame of 100x100 pixels at 1 pixel per unit (100x100 world units
		// on the game's stage of about 1000x560 units); a real PNG is one frame of its size; a JSON text
		// {"width":W,"height":H,"frames":N} describes a sheet of N frames named NAME_0.. NAME_N-1.
		static Object[] Sheet(string name, byte[] data)
		{
			int w = 100, h = 100, frames = 1, ppu = 1;
			if (data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
			{
				w = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
				h = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
				ppu = 100;
			}
			else if (data.Length > 0)
			{
				JsonElement j = JsonDocument.Parse(Encoding.UTF8.GetString(data)).RootElement;
				if (j.TryGetProperty("width", out JsonElement v)) w = v.GetInt32();
				if (j.TryGetProperty("height", out v)) h = v.GetInt32();
				if (j.TryGetProperty("frames", out v)) frames = v.GetInt32();
			}
			Object[] all = new Object[frames];
			for (int i = 0; i < frames; i++) all[i] = new Sprite { name = frames == 1 ? name : name + "_" + i, rect = new Rect(0, i * h, w, h), pixelsPerUnit = ppu };
			return all;
		}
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
