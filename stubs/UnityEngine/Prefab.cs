// Stand-in for the Unity engine (UnityEngine): prefab JSON loading (the .prefab files of src/Resources) and Instantiate's deep clone.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	internal static class Prefab
	{
		const BindingFlags Inst = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static readonly Dictionary<string, Type> _types = new Dictionary<string, Type>();

		public static GameObject Load(string fileName, string json)
		{
			JsonElement root = JsonDocument.Parse(json).RootElement;
			List<Action> fields = new List<Action>();
			GameObject._makingAsset = true;
			try
			{
				GameObject g = Build(root, fileName, null, fields);
				foreach (Action a in fields) a();
				return g;
			}
			finally { GameObject._makingAsset = false; }
		}

		static GameObject Build(JsonElement e, string defaultName, GameObject root, List<Action> fields)
		{
			GameObject g = new GameObject(Str(e, "name") ?? defaultName);
			root ??= g;
			if (e.TryGetProperty("active", out JsonElement v)) g.SetActive(v.GetBoolean());
			if (e.TryGetProperty("layer", out v)) g.layer = v.GetInt32();
			if (Str(e, "tag") is string tag) g.tag = tag;
			HashSet<Component> listed = new HashSet<Component>();
			if (e.TryGetProperty("components", out v))
				foreach (JsonElement c in v.EnumerateArray())
				{
					Type t = FindType(Str(c, "type"));
					if (t == typeof(RectTransform) && !(g.transform is RectTransform)) g.UseTransform(new RectTransform());
					// One listed entry a component; one that RequireComponent already added is reused.
					Component comp = g._components.Find(x => t.IsInstanceOfType(x) && !listed.Contains(x)) ?? g.AddComponent(t);
					listed.Add(comp);
					GameObject r = root;
					fields.Add(() => SetFields(comp, c, r));
				}
			Transform tr = g.transform;
			if (e.TryGetProperty("position", out v)) tr.localPosition = (Vector3)Convert(v, typeof(Vector3), root);
			if (e.TryGetProperty("rotation", out v)) tr.localRotation = Quaternion.Euler((Vector3)Convert(v, typeof(Vector3), root));
			if (e.TryGetProperty("scale", out v)) tr.localScale = (Vector3)Convert(v, typeof(Vector3), root);
			if (e.TryGetProperty("children", out v))
				foreach (JsonElement c in v.EnumerateArray()) Build(c, "GameObject", root, fields).transform.SetParent(tr, false);
			return g;
		}

		static string Str(JsonElement e, string key) => e.TryGetProperty(key, out JsonElement v) ? v.GetString() : null;

		static Type FindType(string n)
		{
			if (_types.TryGetValue(n, out Type t)) return t;
			Type[] all = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException x) { return x.Types.Where(y => y != null); } })
				.Where(y => typeof(Component).IsAssignableFrom(y) && (y.FullName == n || y.Name == n)).ToArray();
			t = all.FirstOrDefault(y => y.FullName == n) ?? (all.Length == 1 ? all[0]
				: throw new ArgumentException($"Prefab: component type {n} is {(all.Length == 0 ? "unknown" : "ambiguous, use the full name")}"));
			return _types[n] = t;
		}

		static void SetFields(object target, JsonElement e, GameObject root)
		{
			foreach (JsonProperty p in e.EnumerateObject())
			{
				if (p.Name == "type" && target is Component) continue;
				(Type type, Action<object> set) = Member(target, p.Name);
				if (type == null) throw new ArgumentException($"Prefab: {target.GetType().Name} has no field {p.Name}");
				set(Convert(p.Value, type, root));
				if (target is Component c) (c._setFields ??= new HashSet<string>()).Add(p.Name);
			}
		}

		static (Type, Action<object>) Member(object target, string n)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(n, Inst | BindingFlags.DeclaredOnly);
				if (f != null) return (f.FieldType, v => f.SetValue(target, v));
				PropertyInfo p = t.GetProperty(n, Inst | BindingFlags.DeclaredOnly);
				if (p != null && p.CanWrite) return (p.PropertyType, v => p.SetValue(target, v));
			}
			return (null, null);
		}

		static object Convert(JsonElement v, Type t, GameObject root)
		{
			if (v.ValueKind == JsonValueKind.Null) return null;
			if (v.ValueKind == JsonValueKind.String)
			{
				string s = v.GetString();
				if (s.StartsWith("@res:"))
					return t.IsArray ? ToArray(t.GetElementType(), (IList)typeof(Resources).GetMethod("LoadAll").MakeGenericMethod(t.GetElementType()).Invoke(null, new object[] { s.Substring(5) }))
						: Resources.Load(s.Substring(5), t);
				if (s.StartsWith("@ref:")) return Ref(root, s.Substring(5), t);
				if (t.IsEnum) return Enum.Parse(t, s, true);
				return t == typeof(string) || t == typeof(object) ? s : System.Convert.ChangeType(s, t);
			}
			if (v.ValueKind == JsonValueKind.True || v.ValueKind == JsonValueKind.False) return v.GetBoolean();
			if (v.ValueKind == JsonValueKind.Number)
				return t.IsEnum ? Enum.ToObject(t, v.GetInt32()) : System.Convert.ChangeType(v.GetDouble(), t == typeof(object) ? typeof(double) : t);
			if (v.ValueKind == JsonValueKind.Array)
			{
				float[] n = v.EnumerateArray().All(x => x.ValueKind == JsonValueKind.Number) ? v.EnumerateArray().Select(x => x.GetSingle()).ToArray() : null;
				if (t == typeof(Vector2)) return new Vector2(n[0], n[1]);
				if (t == typeof(Vector3)) return new Vector3(n[0], n[1], n.Length > 2 ? n[2] : 0);
				if (t == typeof(Color)) return new Color(n[0], n[1], n[2], n.Length > 3 ? n[3] : 1);
				Type el = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
				IList items = v.EnumerateArray().Select(x => Convert(x, el, root)).ToList();
				return t.IsArray ? ToArray(el, items) : ToList(t, items);
			}
			object o = Activator.CreateInstance(t, true);
			SetFields(o, v, root);
			return o;
		}

		static Array ToArray(Type el, IList items)
		{
			Array a = Array.CreateInstance(el, items.Count);
			for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
			return a;
		}

		static IList ToList(Type t, IEnumerable items)
		{
			IList l = (IList)Activator.CreateInstance(t);
			foreach (object i in items) l.Add(i);
			return l;
		}

		static object Ref(GameObject root, string path, Type t)
		{
			Transform tr = path == "." ? root.transform : root.transform.Find(path) ?? throw new ArgumentException("Prefab: no child " + path);
			if (t == typeof(GameObject)) return tr.gameObject;
			return t.IsAssignableFrom(tr.GetType()) ? tr : tr.gameObject.GetComponent(t);
		}

		// A deep copy of a GameObject (or of a component's object); place runs before Awake.
		public static Object Clone(Object original, Action<Transform> place = null)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			if (original is Component c) { CloneObject(c.gameObject, map, place); return map[c]; }
			return original is GameObject g ? CloneObject(g, map, place) : original.Copy();
		}

		static GameObject CloneObject(GameObject src, Dictionary<Object, Object> map, Action<Transform> place)
		{
			GameObject copy = CloneTree(src, map);
			copy.name = src.name + "(Clone)";
			place?.Invoke(copy.transform);
			foreach (KeyValuePair<Object, Object> kv in map)
				if (kv.Key is Component from && !(from is Transform)) CopyFields(from, (Component)kv.Value, map);
			EngineHost.ActiveChanged(copy, false);
			return copy;
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(src.name, src.transform.GetType()) { layer = src.layer, tag = src.tag };
			g.SetActiveQuiet(src.activeSelf);
			map[src] = g;
			Transform st = src.transform, t = g.transform;
			map[st] = t;
			t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
			foreach (Component c in src._components)
				if (!(c is Transform))
				{
					Component n = (Component)Activator.CreateInstance(c.GetType(), true);
					n._gameObject = g;
					n._setFields = c._setFields;
					g._components.Add(n);
					map[c] = n;
				}
			foreach (Transform ch in st._children)
			{
				Transform ct = CloneTree(ch.gameObject, map).transform;
				ct.AttachQuiet(t);
			}
			return g;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour b) ((Behaviour)to).SetEnabledQuiet(b.enabled);
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Inst | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(from);
					bool set = from._setFields?.Contains(f.Name) == true, plain = v == null || v is Object || v is string || v is IList || v.GetType().IsSerializable;
					// A field named in the prefab JSON (_setFields) is copied even when it is
					// private, readonly or NonSerialized. Unity copies only serialized fields.
					if (set || !f.IsInitOnly && !f.IsNotSerialized && !(v is Delegate) && plain
						&& (f.IsPublic || f.IsDefined(typeof(SerializeField)) || t.Namespace?.StartsWith("UnityEngine") == true))
						f.SetValue(to, CloneValue(v, map));
				}
		}

		static object CloneValue(object v, Dictionary<Object, Object> map)
		{
			if (v == null) return null;
			if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			Type t = v.GetType();
			if (t.IsValueType || v is string || v is Delegate) return v;
			if (v is Array a)
			{
				Array r = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) r.SetValue(CloneValue(a.GetValue(i), map), i);
				return r;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return ToList(t, ((IList)v).Cast<object>().Select(x => CloneValue(x, map)).ToList());
			if (!t.IsSerializable) return v;
			object c = Activator.CreateInstance(t, true);
			for (Type s = t; s != null; s = s.BaseType)
				foreach (FieldInfo f in s.GetFields(Inst | BindingFlags.DeclaredOnly))
					if (!f.IsNotSerialized && !f.IsInitOnly) f.SetValue(c, CloneValue(f.GetValue(v), map));
			return c;
		}
	}
}
