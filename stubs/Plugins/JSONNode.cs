// Stand-in for SimpleJSON's JSONNode: a read-only JSON value; a missing key gives an empty node.
using System.Globalization;
using System.Text.Json;

namespace SimpleJSON
{
	public class JSONNode
	{
		readonly JsonElement element;

		internal JSONNode(JsonElement element)
		{
			this.element = element;
		}

		public JSONNode this[string aKey]
		{
			get
			{
				JsonElement child;
				if (element.ValueKind == JsonValueKind.Object && element.TryGetProperty(aKey, out child))
					return new JSONNode(child);
				return new JSONNode(default(JsonElement));
			}
		}

		// A string's text, a number's or bool's literal, otherwise "".
		public string Value
		{
			get
			{
				switch (element.ValueKind)
				{
					case JsonValueKind.String:
						return element.GetString();
					case JsonValueKind.Number:
					case JsonValueKind.True:
					case JsonValueKind.False:
						return element.GetRawText();
					default:
						return "";
				}
			}
		}

		public float AsFloat
		{
			get { return (float)AsDouble(); }
		}

		public int AsInt
		{
			get { return (int)AsDouble(); }
		}

		double AsDouble()
		{
			double value;
			if (double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
				return value;
			return 0;
		}
	}
}
