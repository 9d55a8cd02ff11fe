// Stand-in for the Unity engine (UnityEngine): GameObject, with its components and the live scene list.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> _scene = new List<GameObject>();
		[ThreadStatic] internal static bool _makingAsset;
		internal readonly bool _isAsset;
		internal readonly List<Component> _components = new List<Component>();
		Transform _transform;
		bool _activeSelf = true;

		public int layer;
		public string tag = "Untagged";

		public GameObject(string pName) : this(pName, typeof(Transform)) { }
		internal GameObject(string pName, Type transformType)
		{
			name = pName;
			_isAsset = _makingAsset;
			UseTransform((Transform)Activator.CreateInstance(transformType, true));
			if (!_isAsset) _scene.Add(this);
		}
		internal void UseTransform(Transform t)
		{
			if (_transform != null) _components.Remove(_transform);
			_transform = t;
			t._gameObject = this;
			_components.Insert(0, t);
		}
		internal void SetActiveQuiet(bool value) => _activeSelf = value;

		public Transform transform => _transform;
		public bool activeSelf => _activeSelf;
		public bool activeInHierarchy => _activeSelf && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (_activeSelf == value) return;
			bool was = activeInHierarchy;
			_activeSelf = value;
			EngineHost.ActiveChanged(this, was);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			// Only the first type of each RequireComponent is added here; Unity adds all three it
			// can name.
			foreach (RequireComponent r in type.GetCustomAttributes<RequireComponent>(true))
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			Component c = (Component)Activator.CreateInstance(type, true);
			c._gameObject = this;
			_components.Add(c);
			if (c is MonoBehaviour m && activeInHierarchy && !_isAsset) EngineHost.Wake(m);
			return c;
		}

		public Component GetComponent(Type type) => _components.Find(c => type.IsInstanceOfType(c));
		public T GetComponent<T>() { foreach (Component c in _components) if (c is T t) return t; return default; }
		public T[] GetComponents<T>() { List<T> l = new List<T>(); foreach (Component c in _components) if (c is T t) l.Add(t); return l.ToArray(); }
		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			T[] all = GetComponentsInChildren<T>(includeInactive);
			return all.Length > 0 ? all[0] : default;
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> l = new List<T>();
			Collect(this, includeInactive, l);
			return l.ToArray();
		}
		static void Collect<T>(GameObject g, bool includeInactive, List<T> l)
		{
			if (!includeInactive && !g.activeInHierarchy) return;
			foreach (Component c in g._components) if (c is T t) l.Add(t);
			foreach (Transform ch in g._transform._children) Collect(ch.gameObject, includeInactive, l);
		}
		public T GetComponentInParent<T>()
		{
			for (Transform t = _transform; t != null; t = t.parent)
				if (t.gameObject.activeInHierarchy && t.gameObject.GetComponent<T>() is T c && c != null) return c;
			return default;
		}

		public void SendMessage(string methodName, object value = null)
		{
			if (!activeInHierarchy) return;
			bool found = false;
			foreach (Component c in _components.ToArray())
				if (c is MonoBehaviour m && !m._destroyed) found |= EngineHost.Call(m, methodName, value);
			if (!found) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string pName)
		{
			// Only the plain name is compared in this stub, so a path such as "Parent/Child" finds
			// nothing; Unity's Find walks such a path through the hierarchy.
			foreach (GameObject g in _scene) if (g.name == pName && g.activeInHierarchy) return g;
			return null;
		}
	}
}
