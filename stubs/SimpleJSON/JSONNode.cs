// Stand-in for SimpleJSON: a read-only JSON tree over System.Text.Json; a missing key or index reads as a null node.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;

namespace SimpleJSON
{
	public class JSONNode
	{
		protected readonly JsonElement? _element;

		protected JSONNode(JsonElement? pElement) { _element = pElement; }

		public static JSONNode Parse(string aJSON)
		{
			using (JsonDocument vDoc = JsonDocument.Parse(aJSON))
			{
				return new JSONNode(vDoc.RootElement.Clone());
			}
		}

		private JsonValueKind kind { get { return _element.HasValue ? _element.Value.ValueKind : JsonValueKind.Undefined; } }

		public JSONNode this[string aKey]
		{
			get
			{
				JsonElement vChild;
				// A missing key gives a new, non-null node whose isNull is true, so `node[key] ==
				// null` is false in this stub; SimpleJSON gives a lazy-creator node that compares
				// equal to null.
				return kind == JsonValueKind.Object && _element.Value.TryGetProperty(aKey, out vChild) ? new JSONNode(vChild) : new JSONNode(null);
			}
		}

		public JSONNode this[int aIndex]
		{
			get { return kind == JsonValueKind.Array && aIndex >= 0 && aIndex < Count ? new JSONNode(_element.Value[aIndex]) : new JSONNode(null); }
		}

		public int Count
		{
			get
			{
				if (kind == JsonValueKind.Array) return _element.Value.GetArrayLength();
				int vCount = 0;
				if (kind == JsonValueKind.Object) foreach (JsonProperty vProp in _element.Value.EnumerateObject()) vCount++;
				return vCount;
			}
		}

		public bool isNull { get { return kind == JsonValueKind.Undefined || kind == JsonValueKind.Null; } }

		public string Value
		{
			get
			{
				switch (kind)
				{
					case JsonValueKind.String: return _element.Value.GetString();
					case JsonValueKind.Undefined: return string.Empty;
					default: return _element.Value.GetRawText();
				}
			}
		}

		public int AsInt { get { return (int)AsDouble; } }

		public double AsDouble
		{
			get
			{
				double vValue;
				return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out vValue) ? vValue : 0.0;
			}
		}

		public bool AsBool
		{
			get
			{
				bool vValue;
				return bool.TryParse(Value, out vValue) ? vValue : !string.IsNullOrEmpty(Value);
			}
		}

		/// <summary>
		/// A node that is not an object gives an empty JSONObject in this stub; in SimpleJSON
		/// AsObject is a cast that gives null.
		/// </summary>
		public JSONObject AsObject { get { return new JSONObject(kind == JsonValueKind.Object ? _element : null); } }

		public override string ToString() { return _element.HasValue ? _element.Value.GetRawText() : string.Empty; }

		public static implicit operator JSONNode(string s) { return new JSONNode(JsonSerializer.SerializeToElement(s)); }

		public static implicit operator string(JSONNode d) { return d == null ? null : d.Value; }
	}

	public class JSONObject : JSONNode, IEnumerable<KeyValuePair<string, JSONNode>>
	{
		internal JSONObject(JsonElement? pElement) : base(pElement) { }

		public IEnumerator<KeyValuePair<string, JSONNode>> GetEnumerator()
		{
			if (!_element.HasValue) yield break;
			foreach (JsonProperty vProp in _element.Value.EnumerateObject())
			{
				yield return new KeyValuePair<string, JSONNode>(vProp.Name, this[vProp.Name]);
			}
		}

		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}
}
