// Stand-in for the Kiip rewards plugin: calls are logged.
using UnityEngine;

public static class Kiip
{
	public static void saveMoment(string momentId)
	{
		Debug.Log("Kiip: saveMoment " + momentId);
	}

	public static void showPoptart()
	{
		Debug.Log("Kiip: showPoptart");
	}
}
