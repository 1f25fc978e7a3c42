using UnityEngine;
using Prime31;
using UnityEngine.UI;

public class Profile : MonoBehaviour {
	public static Profile profile;
	public static string UserName {
		get { return PlayerPrefs.GetString ("UserName", "Player"); }
		set 
		{ 
			PlayerPrefs.SetString ("UserName", value);
			PlayerPrefs.Save ();	
		}
	}
	float timeSinceGameStarted;
	float lastTimeSpentUpdate;
	void Awake()
	{
		if(profile == null)
		{
			DontDestroyOnLoad (gameObject);
			profile = this;
		}
		else if(profile != this)
		{
			Destroy(gameObject);
		}
	}
	public void UpdateDistance(int value)
	{
		DistanceTravelled += value;
		timeSinceGameStarted = 0;
	}

	// Distance Travelled
	public static int DistanceTravelled
	{
		get { return PlayerPrefs.GetInt ("distance", 0); }
		set 
		{ 
			PlayerPrefs.SetInt ("distance", value);
			PlayerPrefs.Save ();	
		}
	}

	// Total Win Count
	public static int WinCount
	{
		get { return PlayerPrefs.GetInt ("win", 0); }
		set 
		{ 
			PlayerPrefs.SetInt ("win", value);
			PlayerPrefs.Save ();	
		}
	}

	// Total Lose Count
	public static int LoseCount
	{
		get { return PlayerPrefs.GetInt ("lose", 0); }
		set 
		{ 
			PlayerPrefs.SetInt ("lose", value);
			PlayerPrefs.Save ();	
		}
	}

	// Time Spent
	public static int TimeSpent
	{
		get { return PlayerPrefs.GetInt ("TimeSpent", 0); }
		set 
		{ 
			PlayerPrefs.SetInt ("TimeSpent", value);
			PlayerPrefs.Save ();	
		}
	}

	// Cars Owned
	public static int CarsOwned
	{
		get { return PlayerPrefs.GetInt ("CarsOwned", 1); }
		set 
		{ 
			PlayerPrefs.SetInt ("CarsOwned", value);
			PlayerPrefs.Save ();	
		}
	}

	// Signals Broken
	public static int SignalsBroken
	{
		get { return PlayerPrefs.GetInt ("SignalsBroken", 0); }
		set 
		{ 
			PlayerPrefs.SetInt ("SignalsBroken", value);
			PlayerPrefs.Save ();	
		}
	}

	// Crashes
	public static int Crashes
	{
		get { return PlayerPrefs.GetInt ("Crashes", 0); }
		set 
		{ 
			PlayerPrefs.SetInt ("Crashes", value);
			PlayerPrefs.Save ();	
		}
	}

	// Revives Used
	public static int RevivesUsed
	{
		get { return PlayerPrefs.GetInt ("RevivesUsed", 0); }
		set 
		{ 
			PlayerPrefs.SetInt ("RevivesUsed", value);
			PlayerPrefs.Save ();	
		}
	}

	void Start()
	{
		InvokeRepeating ("UpdateTime", 20.0f, 20.0f);
	}

	public void LogAllValues()
	{
		print(DistanceTravelled +" distance travelled");
		print(GetWinRatio().ToString()+" win percentage");
		print(TimeSpent +" time spent");
		print(SignalsBroken +" signals broken");
		print(Crashes +" crashes");
		print(RevivesUsed +" revives used");
	}

	void Update (){
		if(Input.GetKeyDown ( KeyCode.P ) )
		{
			LogAllValues();
		}
		timeSinceGameStarted += Time.deltaTime;
	}

	void UpdateTime()
	{
		UpdateTimeSpent (Time.time - lastTimeSpentUpdate);
		lastTimeSpentUpdate = Time.time;
	}

	public int UpdateTimeSpent(float value)
    {
		TimeSpent += (int)value;
		return TimeSpent;
    }

	public static int GetWinRatio()
	{
		int games = WinCount + LoseCount;
		if (games > 0) 
		{
			return ((WinCount * 100) / games);
		}
		return 0;
	}
}
