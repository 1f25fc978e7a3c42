/// <summary>
/// The chapter being played. The scripts call the city-driving chapter by several names; they are
/// all the same value, and LoadingScene tests it as 0.
/// </summary>
public enum GameModePF
{
	CITY_DRIVING = 0,
	CHALLENGE,
	GAME_MODE_NONE,
	CITYDRIVING = CITY_DRIVING,
	NORMAL = CITY_DRIVING,
	FREE_DRIVE = CITY_DRIVING,
	GAME_MODE_PLANET_ADVENTURE = CITY_DRIVING
}
