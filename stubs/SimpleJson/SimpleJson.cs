// Replacement for the SimpleJson parser, handing the parsing to System.Text.Json. Objects become
// JsonObject (an IDictionary<string, object>), arrays JsonArray (a List<object>), strings string,
// numbers long (when integral and in range) or double, true/false bool, null null.
using System.Collections.Generic;
using System.Text.Json;

namespace SimpleJson
{
	public class JsonObject : Dictionary<string, object>
	{
	}

	public class JsonArray : List<object>
	{
	}

	public static class SimpleJson
	{
		/// <summary>Parses the text; false (and obj null) when it is not valid JSON.</summary>
		public static bool TryDeserializeObject(string json, out object obj)
		{
			obj = null;
			if (string.IsNullOrEmpty(json))
			{
				return false;
			}
			try
			{
				using (var document = JsonDocument.Parse(json))
				{
					obj = Convert(document.RootElement);
				}
				return true;
			}
			catch (JsonException)
			{
				obj = null;
				return false;
			}
			catch (System.FormatException)
			{
				obj = null;
				return false;
			}
		}

		static object Convert(JsonElement element)
		{
			switch (element.ValueKind)
			{
				case JsonValueKind.Object:
					var jsonObject = new JsonObject();
					foreach (var property in element.EnumerateObject())
					{
						jsonObject[property.Name] = Convert(property.Value);
					}
					return jsonObject;
				case JsonValueKind.Array:
					var jsonArray = new JsonArray();
					foreach (var item in element.EnumerateArray())
					{
						jsonArray.Add(Convert(item));
					}
					return jsonArray;
				case JsonValueKind.String:
					return element.GetString();
				case JsonValueKind.Number:
					long integer;
					if (element.TryGetInt64(out integer))
					{
						return integer;
					}
					return element.GetDouble();
				case JsonValueKind.True:
					return true;
				case JsonValueKind.False:
					return false;
				default:
					return null;
			}
		}
	}
}
