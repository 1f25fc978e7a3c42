/// <summary>
/// Cross-promotion images cached on the device. Nothing downloads them, so none is ready.
/// </summary>
public static class RALVENIXYoYocaching
{
	public static bool yoyoLoaded = false;
}
