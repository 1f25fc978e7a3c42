using UnityEngine;

/// <summary>
/// Reads the coin balance and the saved progress of each level.
/// </summary>
public static class ScoreManager
{
	public static int GetCoinBalance ()
	{
		return PlayerPrefs.GetInt (RALVENIXGameConstants.KEY_COINBALANCE, 0);
	}

	/// <summary>
	/// Level 1 of each chapter is always open; its flag is never written.
	/// </summary>
	public static bool IsLevelUnlocked (int levelNumber)
	{
		if (levelNumber == 1)
			return true;
		return PlayerPrefs.GetInt (RALVENIXGameConstants.KEY_ISLEVELUNLOCKED + "Level_" + Chapter () + "_" + levelNumber, 0) == 1;
	}

	public static bool isNextLevelUnlocked (int currentLevelNumber)
	{
		return IsLevelUnlocked (currentLevelNumber + 1);
	}

	public static int GetStarsFor (int levelNumber)
	{
		return PlayerPrefs.GetInt (RALVENIXGameConstants.KEY_LEVELSTARS + "Level_1_" + levelNumber, 0);
	}

	public static int GetCheckStatusFor (int levelNumber)
	{
		return PlayerPrefs.GetInt (RALVENIXGameConstants.KEY_LEVELCHECK + "Level_2_" + levelNumber, 0);
	}

	static int Chapter ()
	{
		return RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE ? 2 : 1;
	}
}
