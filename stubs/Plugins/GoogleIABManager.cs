// Stand-in for Prime31's GoogleIABManager: the billing setup events.
using System;

namespace Prime31
{
	public static class GoogleIABManager
	{
#pragma warning disable CS0067 // billing is never supported, so this one is never raised
		public static event Action billingSupportedEvent;
#pragma warning restore CS0067
		public static event Action<string> billingNotSupportedEvent;

		internal static void RaiseBillingNotSupported(string error)
		{
			if (billingNotSupportedEvent != null)
				billingNotSupportedEvent(error);
		}
	}
}
