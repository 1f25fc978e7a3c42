// Stand-in for SimpleJSON's JSON: the parser entry point (parsed by System.Text.Json).
using System.Text.Json;

namespace SimpleJSON
{
	public static class JSON
	{
		// Null or bad JSON gives an empty node, whose values read as "" and 0.
		public static JSONNode Parse(string aJSON)
		{
			if (aJSON == null)
				return new JSONNode(default(JsonElement));
			try
			{
				using (JsonDocument document = JsonDocument.Parse(aJSON))
					return new JSONNode(document.RootElement.Clone());
			}
			catch (JsonException)
			{
				return new JSONNode(default(JsonElement));
			}
		}
	}
}
