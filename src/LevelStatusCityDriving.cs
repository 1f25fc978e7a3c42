using UnityEngine;
using UnityEngine.UI;

public class LevelStatusCityDriving : MonoBehaviour {

	protected int stars;

	public GameObject[] star;
	public GameObject LockImg;
	public GameObject LevelNo;
	public Sprite StarON;
	public Sprite StarOff;

	public int CurrentLevelNumber;

	// Use this for initialization
	void Start () {
		MoPub.showBanner(DeviceSize.isPhone()?RALVENIXGameConstants.mopubBannerPhoneID:RALVENIXGameConstants.mopubBannerTabID, false);
		stars = ScoreManager.GetStarsFor (CurrentLevelNumber);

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

		star [0].SetActive (true);
		star [1].SetActive (true);
		star [2].SetActive (true);

		switch(stars)
		{
			  case 0 :
			 star[0].GetComponent<Image>().sprite = StarOff;
			 star[1].GetComponent<Image>().sprite = StarOff;
			 star[2].GetComponent<Image>().sprite = StarOff; 
			 GetComponent<Animator> ().enabled = true;
			 break;

			   case 1 :
			 star[0].GetComponent<Image>().sprite = StarON;
			 star[1].GetComponent<Image>().sprite = StarOff;
			 star[2].GetComponent<Image>().sprite = StarOff; 
			 GetComponent<Animator> ().enabled = false;
			 break;

			   case 2 :
			 star[0].GetComponent<Image>().sprite = StarON;
			 star[1].GetComponent<Image>().sprite = StarON;
			 star[2].GetComponent<Image>().sprite = StarOff; 
			 GetComponent<Animator> ().enabled = false;
			 break;

			   case 3 :
			 star[0].GetComponent<Image>().sprite = StarON;
			 star[1].GetComponent<Image>().sprite = StarON;
			 star[2].GetComponent<Image>().sprite = StarON; 
			 GetComponent<Animator> ().enabled = false;
			 break;

		}

	}

	void Lock(){
		LockImg.gameObject.SetActive (true);
		GetComponent<Button> ().interactable = false;
		GetComponent<Animator> ().enabled = false;
		LevelNo.gameObject.SetActive (false);

		star [0].SetActive (false);
		star [1].SetActive (false);
		star [2].SetActive (false);
	}


}
