/// <summary>
/// The outcome of the level just played, read by the level-end screen.
/// </summary>
public static class GameData
{
	public static bool levelWon;
	public static string reasonToLose;

	public static void ClearLevelData ()
	{
		levelWon = false;
		reasonToLose = string.Empty;
	}
}
