// Stand-in for Prime31's EtceteraAndroid: native dialogs and permissions, logged; a fresh install has no
// permission, and a request grants what it asks.
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class EtceteraAndroid
	{
		static readonly HashSet<string> granted = new HashSet<string>();

		public static void showAlert(string title, string message, string positiveButton)
		{
			Debug.Log("Alert: " + title + ": " + message);
		}

		public static void showEmailComposer(string toAddress, string subject, string text, bool isHTML)
		{
			Debug.Log("Email composer: to '" + toAddress + "', subject '" + subject + "'");
		}

		public static bool checkSelfPermission(string permission)
		{
			return granted.Contains(permission);
		}

		public static bool shouldShowRequestPermissionRationale(string permission)
		{
			return false;
		}

		public static void requestPermissions(string[] permissions, int requestCode)
		{
			Debug.Log("Permission request " + requestCode + ": " + string.Join(", ", permissions));
			granted.UnionWith(permissions);
		}
	}
}
