// Replacements for the SimpleJSON and JSONObject plug-ins, handing on to System.Text.Json. Only what the
// game's scripts call; a missing key or index reads as empty ("", 0, false, Count 0).
using System.Globalization;
using System.Text.Json.Nodes;

namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse(string text) => new JSONNode(JsonNode.Parse(text));
	}

	public class JSONNode
	{
		readonly JsonNode node;
		internal JSONNode(JsonNode node) { this.node = node; }

		public JSONNode this[string key] => new JSONNode(node is JsonObject o && o.TryGetPropertyValue(key, out JsonNode v) ? v : null);
		public JSONNode this[int index] => new JSONNode(node is JsonArray a && index >= 0 && index < a.Count ? a[index] : null);
		public int Count => node is JsonArray a ? a.Count : node is JsonObject o ? o.Count : 0;
		public string Value => node is JsonValue v ? (v.TryGetValue(out string s) ? s : v.ToJsonString()) : "";
		public float AsFloat => float.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0f;
		public int AsInt => (int)AsFloat;
		public bool AsBool => bool.TryParse(Value, out bool b) ? b : AsFloat != 0f;
		public static implicit operator string(JSONNode n) => n.Value;
		public override string ToString() => node?.ToJsonString() ?? "";
	}
}

public class JSONObject
{
	public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL }

	readonly JsonObject fields = new JsonObject();

	public JSONObject() { }
	public JSONObject(Type type) { }

	public void AddField(string name, string value) => fields[name] = value;
	public void AddField(string name, int value) => fields[name] = value;
	public override string ToString() => fields.ToJsonString();
}
