// Stand-in for the Unity engine (UnityEngine): Debug, Application, Screen and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("[Warning] " + message);
		public static void LogError(object message) => Console.WriteLine("[Error] " + message);
		public static void LogException(Exception e) => Console.WriteLine("[Exception] " + e);
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, IPhonePlayer = 8, Android = 11 }

	public static class Application
	{
		/// <summary>
		/// Always Android here, whatever the host; Unity reports the platform it runs on.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static bool isPlaying => true;
		public static string persistentDataPath
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(p)) p = Path.Combine(Path.GetTempPath(), "workbench-game");
				Directory.CreateDirectory(p);
				return p;
			}
		}
		public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
		public static void OpenURL(string url) => Console.WriteLine("[OpenURL] " + url);
		public static void Quit()
		{
			EngineHost.SendMessageToAll("OnApplicationQuit");
			EngineHost.quitRequested = true;
		}
	}

	public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }

	public static class Screen
	{
		public static int width = 1920, height = 1080, sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> _values;
		static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.json");
		static Dictionary<string, string> Values => _values ??= File.Exists(FilePath)
			? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
		public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out string v) ? v : defaultValue;
		public static void DeleteKey(string key)
		{
			// The file is rewritten at once; Unity writes PlayerPrefs to disk on Save or at quit.
			if (Values.Remove(key)) File.WriteAllText(FilePath, JsonSerializer.Serialize(_values));
		}
		internal static void Reset() => _values = null;
	}
}
