using UnityEngine;
using UnityEngine.UI;

public class ProfileUI : MonoBehaviour {

	public InputField 	usernameInput;
	public Text 		usernamePlaceholder;

	public Text 		GameProgressPercentage;
	public Image 		GameProgress;
	public Text 		DistanceDriven;
	public Text 		WinPercentage;
	public Text 		TimeSpend;
	public Text 		CarsOwned;
	public Text 		ChallangesCompleted;
	public Text 		SignalsBroken;
	public Text 		Crash;
	public Text 		RevivesUsed;
	// Use this for initialization
	void Start () {
		usernamePlaceholder.text = Profile.UserName;
		usernameInput.text = Profile.UserName;

		int cityDrivingLevelCount = 0;
		int challengeLevelCount = 0;
		for(int i = 1; i <= 75 ; i++)
		{
			if(PlayerPrefs.GetInt(RALVENIXGameConstants.KEY_ISLEVELUNLOCKED + "Level_1_" + i, 0) == 1)
			{
				cityDrivingLevelCount ++;
				Debug.Log("cityDrivingLevelCount "+cityDrivingLevelCount);
			}
		}

		for(int i = 1; i <= 25 ; i++)
		{
			if(PlayerPrefs.GetInt(RALVENIXGameConstants.KEY_ISLEVELUNLOCKED + "Level_2_" + i, 0) == 1)
			{
				challengeLevelCount ++;
				Debug.Log("challengeLevelCount "+challengeLevelCount);
			}
        }

        int GameProgressValue = (cityDrivingLevelCount + challengeLevelCount);
        GameProgress.fillAmount = GameProgressValue / 100.0f;
        GameProgressPercentage.text = GameProgressValue.ToString() + "%";

		DistanceDriven.text = Profile.DistanceTravelled.ToString () + "miles";

		WinPercentage.text = Profile.GetWinRatio().ToString() + "%";

		int totalSeconds = Profile.TimeSpent;
        Debug.Log("totalSeconds " + totalSeconds.ToString());

        int hours = totalSeconds / 3600;
        int minutes = (totalSeconds % 3600) / 60;
        int seconds = (totalSeconds % 60);
        string timeText = hours.ToString() + "h:" + minutes.ToString() + "m:" + seconds.ToString() + "s";

        TimeSpend.text = timeText;

		CarsOwned.text = Profile.CarsOwned.ToString();

		ChallangesCompleted.text = challengeLevelCount.ToString() + "/25";

		SignalsBroken.text =  Profile.SignalsBroken.ToString();

		Crash.text = Profile.Crashes.ToString();

		RevivesUsed.text = Profile.RevivesUsed.ToString();

	}
	// Update is called once per frame
	void Update () {
	}
	
	public void EditName()
	{
	}
	
	public void EditNameValueChanged()
	{
		Debug.Log("EditNameValueChanged");
	}
	
	public void EditNameEndEdit()
	{
		Debug.Log ("EditNameEndEdit");
		Profile.UserName = usernameInput.text;
	}
}
