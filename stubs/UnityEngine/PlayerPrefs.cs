// Stand-in for Unity's engine: PlayerPrefs; ints, floats and strings in memory, saved as JSON to FilePath.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static string FilePath = "playerprefs.json";

		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static string GetString(string key) { return GetString(key, ""); }

		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue)
		{
			object v;
			return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}

		public static string GetString(string key, string defaultValue)
		{
			object v;
			return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static void DeleteAll()
		{
			values.Clear();
		}

		// Empties the store in memory only (Engine.Reset).
		internal static void Clear()
		{
			values.Clear();
		}

		// {"ints":{...},"floats":{...},"strings":{...}}
		public static void Save()
		{
			// Unity also writes prefs to disk when the application quits; this stub writes only on
			// Save, as JSON to FilePath.
			using (FileStream file = File.Create(FilePath))
			using (Utf8JsonWriter w = new Utf8JsonWriter(file, new JsonWriterOptions { Indented = true }))
			{
				w.WriteStartObject();
				w.WriteStartObject("ints");
				foreach (KeyValuePair<string, object> kv in values)
				{
					if (kv.Value is int)
						w.WriteNumber(kv.Key, (int)kv.Value);
				}
				w.WriteEndObject();
				w.WriteStartObject("floats");
				foreach (KeyValuePair<string, object> kv in values)
				{
					if (kv.Value is float)
						w.WriteNumber(kv.Key, (float)kv.Value);
				}
				w.WriteEndObject();
				w.WriteStartObject("strings");
				foreach (KeyValuePair<string, object> kv in values)
				{
					if (kv.Value is string)
						w.WriteString(kv.Key, (string)kv.Value);
				}
				w.WriteEndObject();
				w.WriteEndObject();
			}
		}

		// Replaces the store with the file's content, if the file exists.
		public static void Load()
		{
			// Unity reads stored prefs by itself at startup; here the store stays empty until Load
			// is called.
			if (!File.Exists(FilePath))
				return;
			values.Clear();
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(FilePath)))
			{
				JsonElement section;
				if (doc.RootElement.TryGetProperty("ints", out section))
				{
					foreach (JsonProperty p in section.EnumerateObject())
						values[p.Name] = p.Value.GetInt32();
				}
				if (doc.RootElement.TryGetProperty("floats", out section))
				{
					foreach (JsonProperty p in section.EnumerateObject())
						values[p.Name] = p.Value.GetSingle();
				}
				if (doc.RootElement.TryGetProperty("strings", out section))
				{
					foreach (JsonProperty p in section.EnumerateObject())
						values[p.Name] = p.Value.GetString();
				}
			}
		}
	}
}
