// Stands in for the System.Json package, which NuGet doesn't serve here: hands the parsing on to System.Text.Json.Nodes.
using System.IO;
using Nodes = System.Text.Json.Nodes;

namespace System.Json
{
	public class JsonValue
	{
		protected Nodes.JsonNode node;

		public static JsonValue Load(Stream stream)
		{
			return Wrap(Nodes.JsonNode.Parse(stream));
		}

		protected static JsonValue Wrap(Nodes.JsonNode node)
		{
			var value = node is Nodes.JsonObject ? new JsonObject() : node is Nodes.JsonArray ? new JsonArray() : new JsonValue();
			value.node = node;
			return value;
		}

		public static implicit operator string(JsonValue value) { return value.node.GetValue<string>(); }

		public static implicit operator int(JsonValue value) { return value.node.GetValue<int>(); }
	}

	public class JsonObject : JsonValue
	{
		/// <summary>
		/// A missing key wraps null and fails only on conversion; System.Json's indexer throws
		/// KeyNotFoundException.
		/// </summary>
		public JsonValue this[string key] { get { return Wrap(node[key]); } }
	}

	public class JsonArray : JsonValue
	{
		public JsonValue this[int index] { get { return Wrap(node[index]); } }
	}
}
