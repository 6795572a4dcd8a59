/*
 * Turns JSON text into plain .NET values by walking the parsed JsonDocument recursively, so the
 * result stays usable after the document is disposed.
 */
using System;
using System.Linq;
using System.Text.Json;

namespace Nix.Text.Json
{
	public static class DrarevioJson
	{
		/// <summary>Parses JSON: objects come back as Dictionary&lt;string, object&gt;, arrays as List&lt;object&gt;; text that is not JSON gives null.</summary>
		public static object Deserialize(string json)
		{
			try
			{
				using (JsonDocument doc = JsonDocument.Parse(json))
					return ToObject(doc.RootElement);
			}
			catch (JsonException)
			{
				return null;
			}
		}

		static object ToObject(JsonElement e)
		{
			switch (e.ValueKind)
			{
				// A name repeated within one object makes ToDictionary throw ArgumentException,
				// which Deserialize does not catch.
				case JsonValueKind.Object: return e.EnumerateObject().ToDictionary(p => p.Name, p => ToObject(p.Value));
				case JsonValueKind.Array: return e.EnumerateArray().Select(ToObject).ToList();
				case JsonValueKind.String: return e.GetString();
				// A whole number that fits a long comes back as long, anything else as double: 3
				// gives long 3, while 3.5 and 3.0 give doubles.
				case JsonValueKind.Number: return e.TryGetInt64(out long l) ? (object)l : e.GetDouble();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				default: return null;
			}
		}
	}
}
