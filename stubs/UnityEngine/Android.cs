// Stand-in for the Unity engine (UnityEngine): the Android Java bridge, dispatched by reflection to C# classes marked [JavaClass].
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		internal readonly object _target;
		internal readonly Type _type;
		internal AndroidJavaObject(object target, Type type) { _target = target; _type = type; }

		public void Call(string methodName, params object[] args) => Invoke(methodName, args, false);
		public T Call<T>(string methodName, params object[] args) => Wrap<T>(Invoke(methodName, args, false));
		public void CallStatic(string methodName, params object[] args) => Invoke(methodName, args, true);
		public T CallStatic<T>(string methodName, params object[] args) => Wrap<T>(Invoke(methodName, args, true));
		public T GetStatic<T>(string fieldName)
		{
			const BindingFlags f = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
			MemberInfo m = (MemberInfo)_type.GetField(fieldName, f) ?? _type.GetProperty(fieldName, f)
				?? throw new MissingFieldException(_type.FullName, fieldName);
			return Wrap<T>(m is FieldInfo fi ? fi.GetValue(null) : ((PropertyInfo)m).GetValue(null));
		}

		object Invoke(string name, object[] args, bool isStatic)
		{
			args = args.Select(a => a is AndroidJavaObject j ? j._target : a).ToArray();
			// The first method with the right name and number of parameters is taken, whatever the
			// argument types; Unity's bridge picks the Java method by a signature built from the
			// argument types.
			MethodInfo m = _type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | (isStatic ? BindingFlags.Static : BindingFlags.Instance))
				.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length)
				?? throw new MissingMethodException(_type.FullName, name);
			return m.Invoke(isStatic ? null : _target, args);
		}

		static T Wrap<T>(object v) => typeof(T) == typeof(AndroidJavaObject) && v != null && !(v is AndroidJavaObject)
			? (T)(object)new AndroidJavaObject(v, v.GetType()) : (T)v;
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		static readonly Dictionary<string, Type> _classes = new Dictionary<string, Type>();

		public AndroidJavaClass(string className) : base(null, Find(className)) { }

		static Type Find(string className)
		{
			lock (_classes)
			{
				if (_classes.TryGetValue(className, out Type t)) return t;
				// An unknown class throws TypeLoadException in this stub, where Unity throws an
				// AndroidJavaException.
				t = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException x) { return x.Types.Where(y => y != null); } })
					.FirstOrDefault(y => y.GetCustomAttribute<JavaClass>()?.name == className)
					?? throw new TypeLoadException("java.lang.ClassNotFoundException: " + className);
				return _classes[className] = t;
			}
		}
	}
}

namespace com.unity3d.player
{
	[UnityEngine.JavaClass("com.unity3d.player.UnityPlayer")]
	public static class UnityPlayer
	{
		public static object currentActivity = new object();
		static readonly ConcurrentQueue<(string obj, string method, string arg)> _messages = new ConcurrentQueue<(string, string, string)>();

		public static void UnitySendMessage(string gameObjectName, string method, string arg) => _messages.Enqueue((gameObjectName, method, arg));

		internal static void Deliver()
		{
			int n = _messages.Count;
			while (n-- > 0 && _messages.TryDequeue(out var m))
			{
				UnityEngine.GameObject g = UnityEngine.GameObject.Find(m.obj);
				if (g != null) g.SendMessage(m.method, m.arg);
				else UnityEngine.Debug.LogWarning("UnitySendMessage: no GameObject " + m.obj);
			}
		}
		internal static void Reset() => _messages.Clear();
	}
}
