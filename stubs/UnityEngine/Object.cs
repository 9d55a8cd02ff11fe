// Stand-in for the Unity engine (UnityEngine): Object, Component, Behaviour, MonoBehaviour and attributes.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool _destroyed;
		string _name = "";
		public virtual string name { get => _name; set => _name = value; }

		public static bool operator ==(Object a, Object b)
		{
			if (a is null || b is null) return (a is null || a._destroyed) && (b is null || b._destroyed);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object u ? this == u : o is null && _destroyed;
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name + " (" + GetType().FullName + ")";

		internal Object Copy() => (Object)MemberwiseClone();
		public static Object Instantiate(Object original) => Prefab.Clone(original);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
			Prefab.Clone(original, t => { t.position = position; t.rotation = rotation; });
		public static T Instantiate<T>(T original) where T : Object => (T)Prefab.Clone(original);
		public static void Destroy(Object obj, float t = 0) { if (obj != null) EngineHost.QueueDestroy(obj, t); }
		public static void DestroyImmediate(Object obj) { if (obj != null) EngineHost.DestroyNow(obj); }
		/// <summary>
		/// The body is empty here, so nothing is marked to survive a scene load. In Unity, the
		/// target is kept across scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { }
	}

	public class Component : Object
	{
		internal GameObject _gameObject;
		internal HashSet<string> _setFields;
		public GameObject gameObject => _gameObject;
		public Transform transform => _gameObject.transform;
		public override string name { get => _gameObject.name; set => _gameObject.name = value; }
		public string tag { get => _gameObject.tag; set => _gameObject.tag = value; }
		public T GetComponent<T>() => _gameObject.GetComponent<T>();
		public T GetComponentInParent<T>() => _gameObject.GetComponentInParent<T>();
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		internal void SetEnabledQuiet(bool value) => _enabled = value;
		public bool enabled
		{
			get => _enabled;
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (this is MonoBehaviour m && m._awoken && _gameObject.activeInHierarchy) EngineHost.SetEnabled(m, value);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool _awoken, _started, _onEnabled;
		public Coroutine StartCoroutine(IEnumerator routine) => EngineHost.StartCoroutine(this, routine);
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal bool stopped, done;
		internal int frame;
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class PropertyAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class JavaClass : Attribute
	{
		public string name;
		public JavaClass(string pName) { name = pName; }
	}
}
