// Stand-in for Prime31's Utils: object logging.
using UnityEngine;

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj)
		{
			Debug.Log("logObject: " + obj);
		}
	}
}
