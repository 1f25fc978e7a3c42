using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;

using Random = UnityEngine.Random;
using System;


public class LoadDynamicData : MonoBehaviour {

	public static LoadDynamicData dynamicData;

	public				JSONNode		dynamic_City_Driving_Data;
	public				JSONNode		dynamic_Challenge_Data;
	public				JSONNode		root_values;

	string rootjsonstring;
	
	string json_City_Driving_string;
	string json_Challenge_string;


	void Awake()
	{
		if(dynamicData == null)
		{
			DontDestroyOnLoad (gameObject);
			dynamicData = this;
		}
		else if(dynamicData != this)
		{
			Destroy(gameObject);
		}
	}

	void Start () {
		if(!RALVENIXGameConstants.isLevelDynamicDataLoaded)
		{
			if(Application.internetReachability != NetworkReachability.NotReachable)
			{
				LoadValuesOffline();
				StartCoroutine ("LoadValuesOnline");
			}else
			{
				LoadValuesOffline();
			}
		}

		
		
	}


	IEnumerator LoadValuesOnline() {


		string rooturl = RALVENIXGameConstants.dynamicDataLink;
		WWW rootwww = new WWW (rooturl);
		yield return rootwww;
		
		if (rootwww.error == null) {				
			Debug.Log ("Loaded following JSON string" + rootwww.data);
			rootjsonstring = rootwww.data;
		} else {
			Debug.Log ("ERROR: " + rootwww.error);
		}
		rootwww.Dispose ();
		
		if (rootjsonstring != null)
			root_values = JSON.Parse (rootjsonstring);
		
		string url_City_Driving = RALVENIXGameConstants.CityDrivingDynamicLevelDataURL;
		string url_Challenge = RALVENIXGameConstants.ChallengeDynamicLevelDataURL;
		
		
		WWW www_CD = new WWW(url_City_Driving);
		WWW www_C = new WWW(url_Challenge);
		
		
		yield return www_CD;
		if (www_CD.error == null) {
			Debug.Log ("Loaded following JSON string" + www_CD.text);
			json_City_Driving_string = www_CD.text;
		} else {
			Debug.Log ("ERROR: " + www_CD.error);
			TextAsset txt = (TextAsset)Resources.Load ("City_Driving_Level_Data_PF_3D_v_1_0", typeof(TextAsset));
			json_City_Driving_string = txt.text;
		}
		www_CD.Dispose ();
		
		yield return www_C;
		if (www_C.error == null) {
			Debug.Log ("Loaded following JSON string" + www_C.text);
			json_Challenge_string = www_C.text;
		} else {
			Debug.Log ("ERROR: " + www_C.error);
			TextAsset txt = (TextAsset)Resources.Load ("Challenge_Level_Data_PF_3D_v_1_0", typeof(TextAsset));
			json_Challenge_string = txt.text;
		}
		www_C.Dispose ();
		
		populateValues();

		RALVENIXGameConstants.isLevelDynamicDataLoaded = true;

	}


	void populateValues()
	{
		dynamic_City_Driving_Data = JSON.Parse(json_City_Driving_string);
		dynamic_Challenge_Data = JSON.Parse(json_Challenge_string);

		
		
		
		if(dynamic_City_Driving_Data["Version"].AsFloat >= RALVENIXGameConstants.dynamicVersionCityDriving)
		{
			RALVENIXGameConstants.dynamicVersionCityDriving = dynamic_City_Driving_Data["Version"].AsFloat;
			loadTargetsCityDriving();
		}
		
		if(dynamic_Challenge_Data["Version"].AsFloat >= RALVENIXGameConstants.dynamicVersionChallenge)
		{
			RALVENIXGameConstants.dynamicVersionChallenge = dynamic_Challenge_Data["Version"].AsFloat;
			loadTargetsChallenge();

		}

	}
	
	
	
	void loadTargetsCityDriving()
	{
		
		List<int> city_driving_star_1 = new List<int>();
		List<int> city_driving_star_2 = new List<int>();
		List<int> city_driving_star_3 = new List<int>();
		List<int> city_driving_bonus = new List<int>();
		
		for(int i = 1; i <= 75 ; i++)
		{
			city_driving_star_1.Add(dynamic_City_Driving_Data[i.ToString()]["Star_1"].AsInt);
			city_driving_star_2.Add(dynamic_City_Driving_Data[i.ToString()]["Star_2"].AsInt);
			city_driving_star_3.Add(dynamic_City_Driving_Data[i.ToString()]["Star_3"].AsInt);
			city_driving_bonus.Add(dynamic_City_Driving_Data[i.ToString()]["Level_Bonus"].AsInt);
		}
		
		PlayerPrefsX.SetIntArray  ("city_driving_star_1",city_driving_star_1.ToArray());
		PlayerPrefsX.SetIntArray  ("city_driving_star_2",city_driving_star_2.ToArray());
		PlayerPrefsX.SetIntArray  ("city_driving_star_3",city_driving_star_3.ToArray());
		PlayerPrefsX.SetIntArray  ("city_driving_bonus",city_driving_bonus.ToArray());
		
		
		city_driving_star_1.Clear();
		city_driving_star_2.Clear();
		city_driving_star_3.Clear();
		city_driving_bonus.Clear();
	}
	
	
	void loadTargetsChallenge()
	{
		List<int> challenge_level_reward = new List<int>();
		List<int> challenge_bonus_reward = new List<int>();
		
		for(int i = 1 ; i <= 25 ; i++)
		{
			challenge_level_reward.Add(dynamic_Challenge_Data[i.ToString()]["Level_reward"].AsInt);
			challenge_bonus_reward.Add(dynamic_Challenge_Data[i.ToString()]["level_bonus"].AsInt);
		}
		
		PlayerPrefsX.SetIntArray("challenge_level_reward",challenge_level_reward.ToArray());
		PlayerPrefsX.SetIntArray("challenge_bonus_reward",challenge_bonus_reward.ToArray());
		Debug.Log(PlayerPrefsX.GetIntArray("challenge_bonus_reward")[2]);
		challenge_level_reward.Clear();
		challenge_bonus_reward.Clear();
	}
	
	
	
	
	void LoadValuesOffline()
	{
		TextAsset city_driving_lvl_data = (TextAsset)Resources.Load("City_Driving_Level_Data_PF_3D_v_1_0", typeof(TextAsset));					
		json_City_Driving_string = city_driving_lvl_data.text;
		
		TextAsset challenge_lvl_data = (TextAsset)Resources.Load("Challenge_Level_Data_PF_3D_v_1_0", typeof(TextAsset));						
		json_Challenge_string = challenge_lvl_data.text;
		
		populateValues();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
