// Stand-in for the PlayerPrefsX helper: bools and arrays kept in UnityEngine.PlayerPrefs.
using System;
using UnityEngine;

public static class PlayerPrefsX
{
	public static bool GetBool(string key)
	{
		return GetBool(key, false);
	}

	public static bool GetBool(string key, bool defaultValue)
	{
		if (!PlayerPrefs.HasKey(key))
			return defaultValue;
		return PlayerPrefs.GetInt(key) == 1;
	}

	public static void SetBool(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}

	// Stored as "1,0,1".
	public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize)
	{
		if (!PlayerPrefs.HasKey(key))
		{
			bool[] defaults = new bool[defaultSize];
			for (int i = 0; i < defaultSize; i++)
				defaults[i] = defaultValue;
			return defaults;
		}
		string[] parts = Split(key);
		bool[] values = new bool[parts.Length];
		for (int i = 0; i < parts.Length; i++)
			values[i] = parts[i] == "1";
		return values;
	}

	public static void SetBoolArray(string key, bool[] values)
	{
		string[] parts = new string[values.Length];
		for (int i = 0; i < values.Length; i++)
			parts[i] = values[i] ? "1" : "0";
		PlayerPrefs.SetString(key, string.Join(",", parts));
	}

	// Stored as "3,5,8"; an absent key gives an empty array.
	public static int[] GetIntArray(string key)
	{
		if (!PlayerPrefs.HasKey(key))
			return new int[0];
		string[] parts = Split(key);
		int[] values = new int[parts.Length];
		for (int i = 0; i < parts.Length; i++)
			values[i] = int.Parse(parts[i]);
		return values;
	}

	public static void SetIntArray(string key, int[] values)
	{
		PlayerPrefs.SetString(key, string.Join(",", values));
	}

	static string[] Split(string key)
	{
		return PlayerPrefs.GetString(key).Split(',', StringSplitOptions.RemoveEmptyEntries);
	}
}
