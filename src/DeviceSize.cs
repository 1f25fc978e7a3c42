/// <summary>
/// Picks the phone or the tablet ad units.
/// </summary>
public static class DeviceSize
{
	public static bool isPhone ()
	{
		// The game runs here as on a phone.
		return true;
	}
}
