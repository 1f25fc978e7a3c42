/*
 * Shows a car-unlock popup as a singleton and routes the player from it. On Awake a second copy
 * destroys itself, and on Start one of two popup panels is picked by GameConstants.popupNumber.
 * Each button logs an analytics event with the play count. OK resumes play, while TryNow loads the
 * Garage scene on the unlocked car.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class NewCarUnlocked : MonoBehaviour
{
		public Text notificationText;
		public Image notificationImage;
		public Text subHeader;
		public Image carImage;
		public static NewCarUnlocked instance;

		public GameObject freeDriveImage;
		public GameObject popup1, popup2;
		public bool CarUnlockPopUpActive;

		// Use this for initialization
		void Awake ()
		{
				
				// The first instance claims the static slot; any later one destroys its own
				// GameObject.
				if (instance == null) {	
						instance = this;
				} else if (instance != this) {
						Destroy (gameObject);  
				}

				CarUnlockPopUpActive = true;
		}

		void Start ()
		{
				GAHelper.LogEvent ("Car Unlock Popup - Shown", "GamePlayCount", RALVENIXGameConstants.GamePlayCounter.ToString (), 1);
				// Only values 1 and 2 show a panel; any other number leaves both panels hidden.
				if (GameConstants.popupNumber == 1) {
						popup1.SetActive (true);
				} else if (GameConstants.popupNumber == 2) {
						popup2.SetActive (true);
				}
		}

		public void OK ()
		{
				GAHelper.LogEvent ("Car Unlock Popup - Later", "GamePlayCount", RALVENIXGameConstants.GamePlayCounter.ToString (), 1);
				// Sets time scale back to 1 so play resumes after the popup closes.
				Time.timeScale = 1;
				// Destroy takes effect at the end of the frame, so the flag and reward calls below
				// still run.
				Destroy (gameObject);
				RALVENIXGameConstants.CarUnlockBlip = true;

				Kiip.saveMoment ("parking_frenzy3d_android");
				Kiip.showPoptart ();


		}

		public void TryNow ()
		{
				GAHelper.LogEvent ("Car Unlock Popup - View Now", "GamePlayCount", RALVENIXGameConstants.GamePlayCounter.ToString (), 1);
				GameConstants.comingFromCarUnlockPopUp = true;
				RALVENIXGameConstants.CarUnlockBlip = true;
				// Copies the unlock popup's car number into Last_Current_Index before loading
				// Garage.
				RALVENIXGameConstants.Last_Current_Index = RALVENIXGameConstants.CarUnlockPopUpNumber;

				Kiip.saveMoment ("parking_frenzy3d_android");
				Kiip.showPoptart ();
				SceneManager.LoadScene("Garage");
		}

		IEnumerator StartLevelDelayedMain ()
		{
				yield return new WaitForSeconds (.01f);
				Application.LoadLevelAsync (0);
		}


		public void Home(){

			// Delegates to the first LevelEnd found in the scene.
			FindObjectOfType<LevelEnd>().Home();
		}

		
}
