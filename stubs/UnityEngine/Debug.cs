// Stand-in for Unity's engine: Debug; each line goes to standard output and Engine.Log.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		static void Write(object message)
		{
			string line = message == null ? "Null" : message.ToString();
			Console.WriteLine(line);
			Engine.Log.Add(line);
		}

		public static void Log(object message)
		{
			Write(message);
		}

		public static void LogWarning(object message)
		{
			Write(message);
		}

		public static void LogError(object message)
		{
			Write(message);
		}

		// One line: the exception and the method it came from.
		public static void LogException(Exception exception)
		{
			string at = exception.TargetSite == null || exception.TargetSite.DeclaringType == null ? "" : " (at " + exception.TargetSite.DeclaringType.Name + "." + exception.TargetSite.Name + ")";
			Write(exception.GetType().Name + ": " + exception.Message + at);
		}
	}
}
