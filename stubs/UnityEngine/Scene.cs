// Stand-in for the Unity engine (UnityEngine.SceneManagement): one scene list; loads finish on the next frame.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single = 0, Additive = 1 }

	public struct Scene
	{
		public string name;
		public int buildIndex;
		public bool isLoaded => SceneManager._scenes.Contains(this);
	}

	public static class SceneManager
	{
		internal static readonly List<Scene> _scenes = new List<Scene>();
		static Scene _active;
		static SceneManager() => Reset();
		internal static void Reset() { _scenes.Clear(); Add(new Scene { name = "Main", buildIndex = 0 }, LoadSceneMode.Single); }

		public static int sceneCount => _scenes.Count;
		public static Scene GetSceneAt(int index) => _scenes[index];
		public static bool SetActiveScene(Scene scene) { if (!scene.isLoaded) return false; _active = scene; return true; }

		/// <summary>
		/// A scene loaded by name gets build index -1 here and is in the list at once; Unity looks
		/// the name up in the build settings and finishes the load in a later frame.
		/// </summary>
		public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => Add(new Scene { name = sceneName, buildIndex = -1 }, mode);
		public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) => Add(new Scene { name = "Scene" + sceneBuildIndex, buildIndex = sceneBuildIndex }, mode);
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) { LoadScene(sceneName, mode); return new AsyncOperation(); }
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) { LoadScene(sceneBuildIndex, mode); return new AsyncOperation(); }
		public static AsyncOperation UnloadSceneAsync(int sceneBuildIndex)
		{
			_scenes.RemoveAll(s => s.buildIndex == sceneBuildIndex);
			return new AsyncOperation();
		}

		static void Add(Scene s, LoadSceneMode mode)
		{
			if (mode == LoadSceneMode.Single) { _scenes.Clear(); _active = s; }
			_scenes.Add(s);
		}
	}
}
