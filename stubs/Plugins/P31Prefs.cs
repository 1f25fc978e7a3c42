// Stand-in for Prime31's P31Prefs: preferences kept in the same store as UnityEngine.PlayerPrefs.
using UnityEngine;

namespace Prime31
{
	public static class P31Prefs
	{
		public static void setInt(string key, int value)
		{
			PlayerPrefs.SetInt(key, value);
		}

		public static int getInt(string key)
		{
			return PlayerPrefs.GetInt(key);
		}

		public static void setBool(string key, bool value)
		{
			PlayerPrefs.SetInt(key, value ? 1 : 0);
		}

		public static bool getBool(string key)
		{
			return PlayerPrefs.GetInt(key) == 1;
		}

		public static bool hasKey(string key)
		{
			return PlayerPrefs.HasKey(key);
		}
	}
}
