/// <summary>
/// The screen the game is on.
/// </summary>
public enum GameStates
{
	GAME_STATE_NONE,
	INTRO,
	CHAPTER_SELECT,
	LEVEL_SELECT,
	STORE,
	GARAGE,
	GAME_PLAY,
	GAME_PAUSE,
	GAME_WIN,
	GAME_LOSE
}
