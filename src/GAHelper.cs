/*
 * Writes each analytics event as one Debug.Log line; the overloads differ only in how many fields
 * they append after the event name.
 */
using UnityEngine;

/// <summary>
/// Analytics: each event is written to the log.
/// </summary>
public static class GAHelper
{
	public static void LogEvent (string eventName, string parameter)
	{
		Debug.Log ("GA event: " + eventName + " | " + parameter);
	}

	public static void LogEvent (string eventName, string parameter, string value)
	{
		Debug.Log ("GA event: " + eventName + " | " + parameter + " = " + value);
	}

	public static void LogEvent (string eventName, string parameter, string value, int count)
	{
		// For example, ("level", "stars", "3", 2) logs "GA event: level | stars = 3 (2)".
		Debug.Log ("GA event: " + eventName + " | " + parameter + " = " + value + " (" + count + ")");
	}
}
