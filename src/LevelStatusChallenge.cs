using UnityEngine;
using UnityEngine.UI;

public class LevelStatusChallenge : MonoBehaviour {

	public GameObject LockImg;
	public GameObject LevelNo;
	public GameObject LevelCheck;
	public int CurrentLevelNumber;

	int checkStatus = 0;

	// Use this for initialization
	void Start () {

		MoPub.showBanner(DeviceSize.isPhone()?RALVENIXGameConstants.mopubBannerPhoneID:RALVENIXGameConstants.mopubBannerTabID, false);
		checkStatus = ScoreManager.GetCheckStatusFor (CurrentLevelNumber);

		if (ScoreManager.IsLevelUnlocked(CurrentLevelNumber))
		{
			Unlock();
		}else
		{
			Lock();
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void Unlock(){
		GetComponent<Button> ().interactable = true;
		LockImg.gameObject.SetActive (false);
		LevelNo.gameObject.SetActive (true);
		GetComponent<Animator> ().enabled = true;

		if (checkStatus == 1) {
			LevelCheck.gameObject.SetActive (true);
			GetComponent<Animator> ().enabled = false;
		}else{
			LevelCheck.gameObject.SetActive (false);
		}
	}

	void Lock(){
		LevelCheck.gameObject.SetActive (false);
		LockImg.gameObject.SetActive (true);
		LevelNo.gameObject.SetActive (false);
		GetComponent<Button> ().interactable = false;
		GetComponent<Animator> ().enabled = false;
	}


}
