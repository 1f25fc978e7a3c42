// Stand-in for Prime31's GoogleIAB: billing setup, which reports "not supported" at once.
namespace Prime31
{
	public static class GoogleIAB
	{
		public static void init(string publicKey)
		{
			GoogleIABManager.RaiseBillingNotSupported("Billing is not supported on this device");
		}
	}
}
