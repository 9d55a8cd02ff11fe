// Stand-in for the Unity engine (UnityEngine): the player loop (EngineHost), Time and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime, unscaledDeltaTime, time, timeScale = 1;
		public static int frameCount;
	}

	public static class EngineHost
	{
		public static bool quitRequested;
		public static event Action frameStarted;
		static readonly List<MonoBehaviour> _behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> _coroutines = new List<Coroutine>();
		static readonly List<(Object obj, float at)> _destroys = new List<(Object, float)>();
		static readonly Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();

		public static void Step(float dt)
		{
			Time.unscaledDeltaTime = dt;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.frameCount++;
			com.unity3d.player.UnityPlayer.Deliver();
			frameStarted?.Invoke();
			foreach (MonoBehaviour m in Live()) if (!m._started && IsLive(m)) Begin(m);
			foreach (MonoBehaviour m in Live()) if (IsLive(m)) { if (!m._started) Begin(m); Call(m, "Update", null); }
			foreach (Coroutine c in _coroutines.ToArray()) if (c.frame != Time.frameCount) Resume(c);
			_coroutines.RemoveAll(c => c.done || c.stopped);
			foreach (GameObject g in GameObject._scene.ToArray())
				if (g.activeInHierarchy)
					foreach (Component c in g._components.ToArray())
						if (c is Animator an) an.Tick(Time.deltaTime);
						else if (c is AudioSource au) au.Tick(Time.unscaledDeltaTime);
			foreach (MonoBehaviour m in Live()) if (IsLive(m)) Call(m, "LateUpdate", null);
			foreach (var d in _destroys.ToArray())
				if (d.at <= Time.time) { _destroys.Remove(d); DestroyNow(d.obj); }
			Input.EndFrame();
		}

		public static void Reset()
		{
			foreach (GameObject g in GameObject._scene.ToArray()) { g._destroyed = true; g._components.ForEach(c => c._destroyed = true); }
			GameObject._scene.Clear(); _behaviours.Clear(); _coroutines.Clear(); _destroys.Clear();
			frameStarted = null; quitRequested = false;
			Time.deltaTime = Time.unscaledDeltaTime = Time.time = 0; Time.timeScale = 1; Time.frameCount = 0;
			Input.Reset(); PlayerPrefs.Reset(); Resources.Reset(); com.unity3d.player.UnityPlayer.Reset();
			SceneManagement.SceneManager.Reset(); EventSystems.EventSystem.current = null;
		}

		public static void SendMessageToAll(string method, object arg = null)
		{
			foreach (MonoBehaviour m in _behaviours.ToArray())
				if (!m._destroyed && m._gameObject.activeInHierarchy) Call(m, method, arg);
		}

		public static IEnumerable<GameObject> AllGameObjects() => GameObject._scene.ToArray();

		static MonoBehaviour[] Live() => _behaviours.Where(IsLive).ToArray();
		static bool IsLive(MonoBehaviour m) => !m._destroyed && m.enabled && m._gameObject.activeInHierarchy;

		static void Begin(MonoBehaviour m) { m._started = true; Call(m, "Start", null); }

		// The most derived method of that name; with an argument a one-parameter overload first.
		internal static bool Call(MonoBehaviour m, string method, object arg)
		{
			Type t = m.GetType();
			if (!_methods.TryGetValue((t, method + (arg != null)), out MethodInfo mi))
			{
				for (Type s = t; s != null && mi == null; s = s.BaseType)
					mi = s.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == method && x.GetParameters().Length <= 1)
						.OrderBy(x => x.GetParameters().Length == (arg != null ? 1 : 0) ? 0 : 1).FirstOrDefault();
				_methods[(t, method + (arg != null))] = mi;
			}
			if (mi == null) return false;
			try { if (mi.Invoke(m, mi.GetParameters().Length == 0 ? null : new[] { arg }) is IEnumerator e) StartCoroutine(m, e); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			return true;
		}

		internal static void Wake(MonoBehaviour m)
		{
			if (!m._awoken)
			{
				m._awoken = true;
				_behaviours.Add(m);
				Call(m, "Awake", null);
			}
			if (m.enabled && !m._onEnabled && !m._destroyed && m._gameObject.activeInHierarchy) SetEnabled(m, true);
		}

		internal static void SetEnabled(MonoBehaviour m, bool on)
		{
			if (m._onEnabled == on) return;
			m._onEnabled = on;
			Call(m, on ? "OnEnable" : "OnDisable", null);
		}

		internal static void ActiveChanged(GameObject g, bool was)
		{
			if (g._isAsset || g.activeInHierarchy == was) return;
			Propagate(g, !was);
		}

		static void Propagate(GameObject g, bool on)
		{
			foreach (Component c in g._components.ToArray())
				if (c is MonoBehaviour m && !m._destroyed)
				{
					if (on) Wake(m);
					else { SetEnabled(m, false); StopCoroutines(m); }
				}
			foreach (Transform t in g.transform._children.ToArray())
				if (t.gameObject.activeSelf) Propagate(t.gameObject, on);
		}

		internal static void QueueDestroy(Object obj, float t) => _destroys.Add((obj, Time.time + t));

		internal static void DestroyNow(Object obj)
		{
			if (obj._destroyed) return;
			if (obj is GameObject g)
			{
				foreach (Transform t in g.transform._children.ToArray()) DestroyNow(t.gameObject);
				foreach (Component c in g._components.ToArray()) DestroyNow(c);
				g.transform.parent?._children.Remove(g.transform);
				GameObject._scene.Remove(g);
				g._destroyed = true;
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour m)
				{
					SetEnabled(m, false);
					StopCoroutines(m);
					if (m._awoken) Call(m, "OnDestroy", null);
					_behaviours.Remove(m);
				}
				c._gameObject._components.Remove(c);
				c._destroyed = true;
			}
			else obj._destroyed = true;
		}

		/// <summary>
		/// There is no check of the owner here: the coroutine starts even when the owner's
		/// GameObject is inactive. Unity instead logs an error and does not start the coroutine.
		/// </summary>
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, frame = Time.frameCount };
			c.stack.Push(routine);
			_coroutines.Add(c);
			Resume(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour m) { foreach (Coroutine c in _coroutines) if (c.owner == m) c.stopped = true; }

		static void Resume(Coroutine c)
		{
			while (!c.stopped && !c.done)
			{
				if (c.wait is WWW w && !w.isDone || c.wait is AsyncOperation a && !a.isDone || c.wait is Coroutine n && !n.done) return;
				IEnumerator e = c.stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception x) { Debug.LogException(x); more = false; c.stack.Clear(); }
				if (!more)
				{
					if (c.stack.Count > 0) c.stack.Pop();
					c.wait = null;
					c.done = c.stack.Count == 0;
					continue;
				}
				c.wait = e.Current;
				if (c.wait is IEnumerator inner) { c.stack.Push(inner); c.wait = null; continue; }
				// A yielded WWW, AsyncOperation or Coroutine holds the coroutine until it is done,
				// and an enumerator is run in place. Any other value resumes on the next frame, so
				// a WaitForSeconds object waits only one frame here. Unity waits out its time.
				return;
			}
		}
	}
}
