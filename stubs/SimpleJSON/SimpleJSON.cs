// Stands in for the SimpleJSON library (JSON.Parse and JSONNode), handing the parsing on to
// System.Text.Json. A missing key or index gives an empty node, as SimpleJSON does, not null.
using System.Text.Json.Nodes;

namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse(string aJSON)
		{
			return new JSONNode(JsonNode.Parse(aJSON));
		}
	}

	public class JSONNode
	{
		readonly JsonNode node;

		internal JSONNode(JsonNode node)
		{
			this.node = node;
		}

		public JSONNode this[string aKey]
		{
			get
			{
				JsonNode child = null;
				if (node is JsonObject o) o.TryGetPropertyValue(aKey, out child);
				return new JSONNode(child);
			}
		}

		public JSONNode this[int aIndex]
		{
			get
			{
				JsonArray a = node as JsonArray;
				return new JSONNode(a != null && aIndex >= 0 && aIndex < a.Count ? a[aIndex] : null);
			}
		}

		public int Count
		{
			get
			{
				if (node is JsonArray a) return a.Count;
				if (node is JsonObject o) return o.Count;
				return 0;
			}
		}

		// A string's own text, a number's or true/false's JSON text; empty for anything else.
		string Value
		{
			get
			{
				JsonValue v = node as JsonValue;
				if (v == null) return "";
				string s;
				return v.TryGetValue(out s) ? s : v.ToJsonString();
			}
		}

		public bool AsBool
		{
			get
			{
				bool b;
				return bool.TryParse(Value, out b) ? b : Value.Length > 0;
			}
		}

		public static explicit operator string(JSONNode d)
		{
			return d == null ? null : d.Value;
		}
	}
}
