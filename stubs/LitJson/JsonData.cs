// Stand-in for LitJson (own code written from the game's calls, not the vendor's): JsonMapper.ToObject parses with
// System.Text.Json into a JsonData tree with LitJson's rules: whole numbers that fit are Int (else Long), others Double;
// (string)/(int) casts throw InvalidCastException on another kind; objects keep their key order.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace LitJson
{
	public enum JsonType { None, Object, Array, String, Int, Long, Double, Boolean }

	public class JsonData
	{
		JsonType type;
		object scalar;
		List<JsonData> list;
		List<KeyValuePair<string, JsonData>> props;
		Dictionary<string, JsonData> map;

		internal JsonData(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					type = JsonType.Object;
					props = new List<KeyValuePair<string, JsonData>>();
					map = new Dictionary<string, JsonData>();
					foreach (JsonProperty p in e.EnumerateObject())
					{
						JsonData v = Read(p.Value);
						// A repeated key keeps its last value but moves to the end of the key
						// order in this stub, unlike LitJson, whose setter keeps the key at its
						// first position.
						if (map.ContainsKey(p.Name)) props.RemoveAll(kv => kv.Key == p.Name);
						map[p.Name] = v;
						props.Add(new KeyValuePair<string, JsonData>(p.Name, v));
					}
					break;
				case JsonValueKind.Array:
					type = JsonType.Array;
					list = new List<JsonData>();
					foreach (JsonElement x in e.EnumerateArray()) list.Add(Read(x));
					break;
				case JsonValueKind.String: type = JsonType.String; scalar = e.GetString(); break;
				case JsonValueKind.True: case JsonValueKind.False: type = JsonType.Boolean; scalar = e.GetBoolean(); break;
				case JsonValueKind.Number:
					string raw = e.GetRawText();
					int i; long l;
					if (raw.IndexOfAny(new[] { '.', 'e', 'E' }) >= 0) { type = JsonType.Double; scalar = e.GetDouble(); }
					else if (e.TryGetInt32(out i)) { type = JsonType.Int; scalar = i; }
					else if (e.TryGetInt64(out l)) { type = JsonType.Long; scalar = l; }
					else { type = JsonType.Double; scalar = e.GetDouble(); }
					break;
			}
		}

		internal static JsonData Read(JsonElement e) { return e.ValueKind == JsonValueKind.Null ? null : new JsonData(e); }

		public bool IsString { get { return type == JsonType.String; } }
		public bool IsInt { get { return type == JsonType.Int; } }

		public int Count
		{
			get
			{
				if (list != null) return list.Count;
				if (props != null) return props.Count;
				throw new InvalidOperationException("Instance of JsonData is not a collection");
			}
		}

		public JsonData this[int index]
		{
			get
			{
				if (list != null) return list[index];
				if (props != null) return props[index].Value;
				throw new InvalidOperationException("Instance of JsonData is not a collection");
			}
		}

		public JsonData this[string name]
		{
			get
			{
				if (map == null) throw new InvalidOperationException("Instance of JsonData is not a dictionary");
				return map[name];
			}
		}

		public static explicit operator string(JsonData data)
		{
			if (data.type != JsonType.String) throw new InvalidCastException("Instance of JsonData doesn't hold a string");
			return (string)data.scalar;
		}

		public static explicit operator int(JsonData data)
		{
			if (data.type != JsonType.Int) throw new InvalidCastException("Instance of JsonData doesn't hold an int");
			return (int)data.scalar;
		}

		public override string ToString()
		{
			switch (type)
			{
				case JsonType.Object: return "JsonData object";
				case JsonType.Array: return "JsonData array";
				case JsonType.None: return "Uninitialized JsonData";
				default: return scalar.ToString();
			}
		}
	}

	public class JsonMapper
	{
		public static JsonData ToObject(string json)
		{
			using (JsonDocument doc = JsonDocument.Parse(json, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }))
				return JsonData.Read(doc.RootElement);
		}
	}
}

namespace LitJson.Extensions
{
}
