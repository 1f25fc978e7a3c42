/*
 * Runs the car garage screen. It builds a list of every car sorted by its garage number and shows
 * the car at RALVENIXGameConstants.Last_Current_Index by spawning that car's prefab at
 * carSpawnPoint. It then fills the stat bars, the speed text, the palette buttons and the coin,
 * IAP or drive button from that car's unlock flags. Start picks the starting index from the saved
 * "CurrentCar" name, and the _PreInitializing coroutine fills LocalGarageOrder, copies saved
 * unlocks into the car data and calls Init. _Next and _Previous move the shared index and redo the
 * same UI work, while coin, IAP and combo purchases write unlock flags to prefs and rebuild
 * through ReInit. Color buttons and a hue slider recolor the spawned Cars object and save the
 * choice under the car's name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using Prime31;
using UnityEngine.SceneManagement;

/// <summary>
/// Only the first instance to wake is kept in _inst. The selected car index lives in the static
/// RALVENIXGameConstants.Last_Current_Index, so it keeps its value across scene loads.
/// </summary>
public class BaseGarage : MonoBehaviour
{
	/// <summary>
	/// Gives the position and rotation for each instantiated car prefab. The previous car object is
	/// destroyed before a new one is spawned here.
	/// </summary>
	public Transform carSpawnPoint;
	public Text CarSpeed, CarHealth;
	public Text IAPButtonText, CoinButtonText;
	public GameObject ColorButtonParent,ColorSliderParent,ColorSliderPurchase;
	public Button ColorButton_1 ,ColorButton_2,ColorButton_3,ColorButton_4,ColorSliderButton;
	public Color ColorFromSlider,DemoColorFromSlider;
	public Slider ColorSlider,DemoSlider;
	public Button IAPButton, CoinsButton, SelectCurrentCar, NextButton, PreviousButton;
	/// <summary>
	/// Holds every entry of CarProperties._instance.Cars, sorted by _CarNumbInGarage.
	/// _PreInitializing, Reiterate_Cars and ReInit rebuild it, and every UI refresh indexes it with
	/// Last_Current_Index.
	/// </summary>
	public List<_CarProperties> LocalGarageOrder = new List<_CarProperties>();

	/// <summary>
	/// Converts to the Vector3 (265, -150, 0). It is the anchored position for a lone purchase
	/// button, and for the IAP button when both buttons show.
	/// </summary>
	private Vector3 IAPButtonPosition = (Vector2.right * 265.0f) + (Vector2.down * 150.0f);
	/// <summary>
	/// Converts to (265, -85, 0). When both purchase buttons show, the coin button sits 65 units
	/// above the IAP button.
	/// </summary>
	private Vector3 CoinButtonPosition = (Vector2.right * 265.0f) + (Vector2.down * 85f);

	[HideInInspector]
	public GameObject CurrentVisibleCar;
	public static BaseGarage _inst;
	/// <summary>
	/// Set to Cars.Length in _PreInitializing. Reiterate_Cars and ReInit scan only this many cars
	/// for saved unlock flags, and it is zero until that assignment.
	/// </summary>
	private int CurrentListSize;
	/// <summary>
	/// Starts at Cars.Length and is lowered once per extra Reiterate_Cars pass, which bounds how
	/// long that chain runs.
	/// </summary>
	private int counter;

	public Text coinBalance;
	/// <summary>
	/// Should hold at least six entries, because every stat refresh writes indices 0 to 5.
	/// </summary>
	public GameObject[] healthBars;
	public GameObject[] speedBars;
	public Sprite barON;
	public Sprite barOFF;
	public GameObject CarLockedPopUp;
	/// <summary>
	/// Holds the one-based car number that Update writes into CarNumber each frame.
	/// </summary>
	public Text CarNumber;int carnumb;
	public Sprite WhiteSelected,YellowUnselected;
	public GameObject OrText,NotEnoughCoinsSlider;
	public Text ComboPrice,ColorSliderDynamic;
	public GameObject ComboButton;

	/// <summary>
	/// Time.timeScale is reset to 1 so time runs normally in the garage, whatever value the
	/// previous scene left.
	/// </summary>
	void Awake ()
	{
		if (_inst == null)
		{
			_inst = this;
		}
		Time.timeScale=1;
	}

	/// <summary>
	/// Start must settle Last_Current_Index before _PreInitializing runs, because that coroutine
	/// spawns and describes the car at that index.
	/// </summary>
	void Start ()
	{
		coinBalance.text = ScoreManager.GetCoinBalance ().ToString ();
		// Last_Current_Index is a place in the garage order, which LocalGarageOrder takes once filled.
		List<_CarProperties> garageOrder = CarProperties._instance.Cars.OrderBy (x => x._CarNumbInGarage).ToList ();
		// When a car is saved and no unlock popup is pending, the index becomes that name's
		// position in sort order. For example, with sorted cars A, B, C and "CurrentCar" set to
		// "B", the index becomes 1. If no name matches, the index keeps its earlier static value.
		if (PlayerPrefs.HasKey ("CurrentCar") && !RALVENIXGameConstants.CarUnlockBlip) {
			for (int i = 0; i < garageOrder.Count; i++) {
				if (PlayerPrefs.GetString ("CurrentCar") == garageOrder [i]._CarName) {
					RALVENIXGameConstants.Last_Current_Index = i;
				}
			}
		} else if(PlayerPrefs.HasKey ("CurrentCar") && RALVENIXGameConstants.CarUnlockBlip){
			// CarUnlockPopUpNumber indexes the unsorted Cars array, and IndexOf turns that into
			// the sorted garage position. The blip flag is then cleared so this jump happens once.
			RALVENIXGameConstants.Last_Current_Index = garageOrder.IndexOf (CarProperties._instance.Cars [RALVENIXGameConstants.CarUnlockPopUpNumber]);
			RALVENIXGameConstants.CarUnlockBlip = false;
		} else {
			RALVENIXGameConstants.Last_Current_Index = 0;
		}


		// A coroutine runs at once up to its first yield, so LocalGarageOrder is already filled
		// and sorted when the lines below index it.
		StartCoroutine (_PreInitializing ());

		Debug.Log ("count : " + LocalGarageOrder.Count);
		Debug.Log ("last current val : " + RALVENIXGameConstants.Last_Current_Index.ToString ());
		Debug.Log ("Coin Val : " + PlayerPrefs.GetInt (RALVENIXGameConstants.KEY_COINBALANCE));

		// Once the color picker is bought, the slider panel replaces the four color buttons and
		// the purchase panel.
		if (RALVENIXGameConstants.IsColorPickerPurchased == true) {
			ColorButtonParent.SetActive (false);
			ColorSliderPurchase.SetActive (false);
			ColorSliderParent.SetActive (true);
		}
		// Restores this car's saved slider position from the key car name plus "ColoSliderVal". A
		// car with no saved value gets 0.
		ColorSlider.value = PlayerPrefs.GetFloat (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName + "ColoSliderVal"); 
		ColorSliderDynamic.text = RALVENIXGameConstants.colorsliderunlock_coins.ToString ();

		// The combo offer stays visible until ComboPurchased is set, which IAP_Combo does after a
		// successful purchase.
		if (RALVENIXGameConstants.ComboPurchased ==true) {
			ComboButton.SetActive (false);
		} else {
			ComboButton.SetActive (true);
		}

	}

	/// <summary>
	/// Fills and sorts the car list, applies saved unlocks, then after one frame sets the list
	/// size, calls Init and spawns the selected car.
	/// </summary>
	IEnumerator _PreInitializing ()
	{
		Debug.Log ("PRE INIT");
		for (int i = 0; i < CarProperties._instance.Cars.Length; i++)
		{
			LocalGarageOrder.Add (CarProperties._instance.Cars [i]);
		}


		// OrderBy is stable, so cars with equal _CarNumbInGarage keep their array order.
		LocalGarageOrder = LocalGarageOrder.OrderBy (x => x._CarNumbInGarage).ToList ();


		// Stops at the first car whose saved "CarIsUnlock_" flag is true. It marks only that car
		// here and hands the remaining work to Reiterate_Cars. If no car has a true flag,
		// Reiterate_Cars is never started from here.
		for (int i = 0; i < CarProperties._instance.Cars.Length; i++)
		{
			if (P31Prefs.hasKey ("CarIsUnlock_" + CarProperties._instance.Cars [i]._CarName))
			{
				if (P31Prefs.getBool ("CarIsUnlock_" + CarProperties._instance.Cars [i]._CarName))
				{
					CarProperties._instance.Cars [i]._IsCarUnlocked = true;
					CarProperties._instance.Cars [i]._UnlockByCoin = false;
					CarProperties._instance.Cars [i]._UnlockByIAP = false;
					// This first Reiterate_Cars call runs before CurrentListSize is set below, so
					// its first pass only rebuilds the sorted list. Flags are applied on the
					// passes that follow.
					StartCoroutine (Reiterate_Cars ());
					break;
				}
			}
		}
		// Waits until the end of the frame before sizing, refreshing and spawning.
		yield return new WaitForEndOfFrame ();


		CurrentListSize = CarProperties._instance.Cars.Length;
		counter = CurrentListSize;
		Init ();
		Destroy (CurrentVisibleCar);
		// Loads the prefab from Resources at "CarsPrefab/" plus _CarName, so each prefab's name
		// must equal its car's _CarName.
		CurrentVisibleCar = Instantiate (Resources.Load ("CarsPrefab/" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName.ToString ()), carSpawnPoint.position, carSpawnPoint.rotation) as GameObject;

	}

	/// <summary>
	/// Each pass clears the list, copies saved unlock flags into the first CurrentListSize cars,
	/// then refills and re-sorts the list. After one frame it may chain another pass and then calls
	/// Init.
	/// </summary>
	IEnumerator Reiterate_Cars ()
	{
		LocalGarageOrder.Clear ();
		for (int i = 0; i < CurrentListSize; i++) {
			if (P31Prefs.hasKey ("CarIsUnlock_" + CarProperties._instance.Cars [i]._CarName)) {
				if (P31Prefs.getBool ("CarIsUnlock_" + CarProperties._instance.Cars [i]._CarName)) {
					CarProperties._instance.Cars [i]._IsCarUnlocked = true;
					CarProperties._instance.Cars [i]._UnlockByCoin = false;
					CarProperties._instance.Cars [i]._UnlockByIAP = false;
				}
			}
		}
		for (int i = 0; i < CarProperties._instance.Cars.Length; i++)
		{
			LocalGarageOrder.Add (CarProperties._instance.Cars [i]);
		}


		LocalGarageOrder = LocalGarageOrder.OrderBy (x => x._CarNumbInGarage).ToList ();
		yield return new WaitForEndOfFrame ();

		// While counter is not negative, each pass starts one more pass and lowers counter. For
		// example, with counter at 2, passes set it to 1, 0 and -1, and the pass after that starts
		// none. Each pass still calls Init.
		if (counter>=0) {
			StartCoroutine (Reiterate_Cars ());
			counter--;
		}
		Init ();

	}



	/// <summary>
	/// This is a single rebuild pass, started after a purchase, that copies the newly saved unlock
	/// flags into the car data. The following Init then swaps the purchase buttons for the drive
	/// button.
	/// </summary>
	public IEnumerator ReInit ()
	{
		LocalGarageOrder.Clear ();
		for (int i = 0; i < CurrentListSize; i++) {
			if (P31Prefs.hasKey ("CarIsUnlock_" + CarProperties._instance.Cars [i]._CarName)) {
				if (P31Prefs.getBool ("CarIsUnlock_" + CarProperties._instance.Cars [i]._CarName)) {
					CarProperties._instance.Cars [i]._IsCarUnlocked = true;
					CarProperties._instance.Cars [i]._UnlockByCoin = false;
					CarProperties._instance.Cars [i]._UnlockByIAP = false;
				}
			}
		}
		for (int i = 0; i < CarProperties._instance.Cars.Length; i++)
		{
			LocalGarageOrder.Add (CarProperties._instance.Cars [i]);
		}


		LocalGarageOrder = LocalGarageOrder.OrderBy (x => x._CarNumbInGarage).ToList ();
		// Init runs only after this end-of-frame wait.
		yield return new WaitForEndOfFrame ();




		Init ();

	}

	/// <summary>
	/// Sets the button state from the current car's three flags: coin only, IAP only, both, or
	/// already unlocked. A locked car with neither purchase flag leaves the buttons as they were.
	/// The unlocked check comes last, so it overrides the earlier branches.
	/// </summary>
	void Init ()
	{
		if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByCoin == true && LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByIAP == false &&
		    LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked == false)
		{
			CoinsButton.gameObject.SetActive (true);
			IAPButton.gameObject.SetActive (false);
			SelectCurrentCar.gameObject.SetActive (false);
			CoinButtonText.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue.ToString ();
			CoinsButton.GetComponent<RectTransform> ().anchoredPosition = IAPButtonPosition;
		}

		if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByCoin == false && LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByIAP == true &&
		    LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked == false)
		{
			CoinsButton.gameObject.SetActive (false);
			IAPButton.gameObject.SetActive (true);
			SelectCurrentCar.gameObject.SetActive (false);
			// Reads the price label from prefs under the carName of a Cars object found in the
			// scene plus "_IAP", not under the LocalGarageOrder name. It needs a Cars object to
			// exist, and a missing key gives an empty string.
			string Getit = GameObject.FindObjectOfType<Cars> ().carName + "_IAP";
			IAPButtonText.text =  PlayerPrefs.GetString (Getit);
			IAPButton.GetComponent<RectTransform> ().anchoredPosition = IAPButtonPosition;
		}

		if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByCoin == true && LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByIAP == true &&
		    LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked == false)
		{
			CoinsButton.gameObject.SetActive (true);
			IAPButton.gameObject.SetActive (true);
			SelectCurrentCar.gameObject.SetActive (false);
			CoinButtonText.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue.ToString ();
			if (GameObject.FindObjectOfType<Cars> () != null) {
				string Getit = GameObject.FindObjectOfType<Cars> ().carName + "_IAP";
				// If no price was saved under that key, the label falls back to
				// G2WIAPHelper.DynamicPrices at the garage index.
				IAPButtonText.text =  PlayerPrefs.GetString (Getit, G2WIAPHelper.DynamicPrices [RALVENIXGameConstants.Last_Current_Index]);
			}
			
			IAPButton.GetComponent<RectTransform> ().anchoredPosition = IAPButtonPosition;
			// With both buttons showing, IAP sits at y -150 and coins at y -85.
			CoinsButton.GetComponent<RectTransform> ().anchoredPosition = CoinButtonPosition;
		}


		if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked == true)
		{
			CoinsButton.gameObject.SetActive (false);
			IAPButton.gameObject.SetActive (false);
			SelectCurrentCar.gameObject.SetActive (true);
		}
		// Lights the first _Health of the six bars. For example, _Health 4 turns bars 0 to 3 on
		// and bars 4 and 5 off, and any value of 6 or more lights all of them.
		for (int i = 0; i < 6; i++)
		{
			if (i < LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._Health)
			{
				healthBars [i].GetComponent<Image> ().sprite = barON;
			} else
			{
				healthBars [i].GetComponent<Image> ().sprite = barOFF;
			}
		}
		// A _Speed of 120 displays as "120mph".
		CarSpeed.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._Speed.ToString () + "mph";
		// Paints the four palette buttons, so _PalleteColor needs at least four entries.
		ColorButton_1.GetComponent<Image> ().color = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._PalleteColor [0]; 
		ColorButton_2.GetComponent<Image> ().color = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._PalleteColor [1]; 
		ColorButton_3.GetComponent<Image> ().color = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._PalleteColor [2]; 
		ColorButton_4.GetComponent<Image> ().color = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._PalleteColor [3]; 

		// Index 0 disables Previous and the last index disables Next. A middle index leaves both
		// buttons as they were set before.
		if (RALVENIXGameConstants.Last_Current_Index == 0) {
			PreviousButton.interactable = false;
			NextButton.interactable = true;
		}
		else if (RALVENIXGameConstants.Last_Current_Index >= LocalGarageOrder.Count - 1) {
			NextButton.interactable = false;
			PreviousButton.interactable = true;
		}
		else if (RALVENIXGameConstants.Last_Current_Index == 0) {
			PreviousButton.interactable = false;
			NextButton.interactable = true;
		}
	}

	/// <summary>
	/// Every frame, the select button shows no text on the white sprite when the shown car is the
	/// saved, unlocked current car. Otherwise it shows "DRIVE" on the yellow sprite.
	/// </summary>
	void Update ()
	{
		if (PlayerPrefs.GetString ("CurrentCar") == LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName &&
		    LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked == true) {
			SelectCurrentCar.GetComponentInChildren<Text> (true).text = string.Empty;
			SelectCurrentCar.GetComponent<Image> ().sprite = WhiteSelected;
		} else {
			SelectCurrentCar.GetComponentInChildren<Text> (true).text = "DRIVE";
			SelectCurrentCar.GetComponent<Image> ().sprite = YellowUnselected;
		}

		// Converts the zero-based index to the displayed number, so index 0 shows "1".
		carnumb = RALVENIXGameConstants.Last_Current_Index+1;
		CarNumber.text = carnumb.ToString ();
		// The coin label is refreshed every frame, so balance changes made elsewhere appear
		// without an explicit update.
		coinBalance.text = ScoreManager.GetCoinBalance ().ToString ();
	}

	/// <summary>
	/// Raises the shared index, logs the view, swaps the spawned car, then repeats Init's button,
	/// stat and palette refresh, which also toggles OrText. The raised index loads a prefab before
	/// the range check below, so this relies on NextButton being disabled at the last car.
	/// </summary>
	public void _Next ()
	{
		RALVENIXGameConstants.Last_Current_Index += 1;
		Debug.Log ("last index next : " + RALVENIXGameConstants.Last_Current_Index.ToString ());
		// The event name carries the zero-based index of the car now shown.
		GAHelper.LogEvent ("View Car " + RALVENIXGameConstants.Last_Current_Index.ToString (), "Coin Balance", ScoreManager.GetCoinBalance ().ToString (), 1);
		Destroy (CurrentVisibleCar);
		CurrentVisibleCar = Instantiate (Resources.Load ("CarsPrefab/" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName.ToString ()), carSpawnPoint.position, carSpawnPoint.rotation) as GameObject;
		if (RALVENIXGameConstants.Last_Current_Index < LocalGarageOrder.Count) {

			if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByCoin == true && LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByIAP == false &&
			    LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked == false) {
				CoinsButton.gameObject.SetActive (true);
				IAPButton.gameObject.SetActive (false);
				SelectCurrentCar.gameObject.SetActive (false);
				CoinButtonText.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue.ToString ();
				CoinsButton.GetComponent<RectTransform> ().anchoredPosition = IAPButtonPosition;
				// OrText only belongs between two buttons, so it is hidden when a single purchase
				// option shows.
				OrText.SetActive (false);
			}

			if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByCoin == false && LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByIAP == true &&
			    LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked == false) {
				CoinsButton.gameObject.SetActive (false);
				IAPButton.gameObject.SetActive (true);
				SelectCurrentCar.gameObject.SetActive (false);
				string Getit = GameObject.FindObjectOfType<Cars> ().carName + "_IAP";
				IAPButtonText.text =  PlayerPrefs.GetString (Getit);
				IAPButton.GetComponent<RectTransform> ().anchoredPosition = IAPButtonPosition;
				OrText.SetActive (false);
			}

			if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByCoin == true && LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByIAP == true &&
			    LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked == false) {
				CoinsButton.gameObject.SetActive (true);
				IAPButton.gameObject.SetActive (true);
				SelectCurrentCar.gameObject.SetActive (false);
				CoinButtonText.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue.ToString ();
				print ("car name : " + GameObject.FindObjectOfType<Cars> ().carName + "_IAP");
				string Getit = GameObject.FindObjectOfType<Cars> ().carName + "_IAP";
				// Falls back to the DynamicPrices entry at this index when no price is saved for
				// the car.
				IAPButtonText.text = PlayerPrefs.GetString(Getit, G2WIAPHelper.DynamicPrices [RALVENIXGameConstants.Last_Current_Index]);
				
				IAPButton.GetComponent<RectTransform> ().anchoredPosition = IAPButtonPosition;
				CoinsButton.GetComponent<RectTransform> ().anchoredPosition = CoinButtonPosition;
				// Both purchase options are offered, so OrText is shown between them.
				OrText.SetActive (true);
			}

			if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked == true) {
				CoinsButton.gameObject.SetActive (false);
				IAPButton.gameObject.SetActive (false);
				SelectCurrentCar.gameObject.SetActive (true);
			}

			for (int i = 0; i < 6; i++) {
				if (i < LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._Health) {
					healthBars [i].GetComponent<Image> ().sprite = barON;
				} else {
					healthBars [i].GetComponent<Image> ().sprite = barOFF;
				}
			}
			CarSpeed.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._Speed.ToString () + "mph";
			ColorButton_1.GetComponent<Image> ().color = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._PalleteColor [0]; 
			ColorButton_2.GetComponent<Image> ().color = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._PalleteColor [1]; 
			ColorButton_3.GetComponent<Image> ().color = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._PalleteColor [2]; 
			ColorButton_4.GetComponent<Image> ().color = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._PalleteColor [3]; 
		}
		// After moving forward, the last car disables Next and enables Previous, and any later
		// middle car enables Previous. Index 0 only re-enables Next.
		if (RALVENIXGameConstants.Last_Current_Index >= LocalGarageOrder.Count - 1) {
			NextButton.interactable = false;
			PreviousButton.interactable = true;
		} else if (RALVENIXGameConstants.Last_Current_Index > 0) {
			PreviousButton.interactable = true;
		} else {
			NextButton.interactable = true;
		}

		// Keeps the slider panel in place of the buttons once the picker is bought.
		if (RALVENIXGameConstants.IsColorPickerPurchased == true) {
			ColorButtonParent.SetActive (false);
			ColorSliderPurchase.SetActive (false);
			ColorSliderParent.SetActive (true);
		}
		// Loads the newly shown car's saved slider value, 0 if none was stored.
		ColorSlider.value = PlayerPrefs.GetFloat (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName + "ColoSliderVal");

	}

	/// <summary>
	/// Mirrors _Next with the index lowered. It relies on PreviousButton being disabled at index 0,
	/// because the lowered index loads a prefab before any range check.
	/// </summary>
	public void _Previous ()
	{

		RALVENIXGameConstants.Last_Current_Index -= 1;
		Destroy (CurrentVisibleCar);
		CurrentVisibleCar = Instantiate (Resources.Load ("CarsPrefab/" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName.ToString ()), carSpawnPoint.position, carSpawnPoint.rotation) as GameObject;

		if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByCoin == true && LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByIAP == false &&
		    LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked == false) {
			CoinsButton.gameObject.SetActive (true);
			IAPButton.gameObject.SetActive (false);
			SelectCurrentCar.gameObject.SetActive (false);
			CoinButtonText.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue.ToString ();
			CoinsButton.GetComponent<RectTransform> ().anchoredPosition = IAPButtonPosition;
			OrText.SetActive (false);
		}

		if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByCoin == false && LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByIAP == true &&
		    LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked == false) {
			CoinsButton.gameObject.SetActive (false);
			IAPButton.gameObject.SetActive (true);
			SelectCurrentCar.gameObject.SetActive (false);
			string Getit = GameObject.FindObjectOfType<Cars> ().carName + "_IAP";
			IAPButtonText.text =  PlayerPrefs.GetString (Getit);
			IAPButton.GetComponent<RectTransform> ().anchoredPosition = IAPButtonPosition;
			OrText.SetActive (false);
		}

		if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByCoin == true && LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByIAP == true &&
		    LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked == false) {
			CoinsButton.gameObject.SetActive (true);
			IAPButton.gameObject.SetActive (true);
			SelectCurrentCar.gameObject.SetActive (false);
			CoinButtonText.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue.ToString ();
			string Getit = GameObject.FindObjectOfType<Cars> ().carName + "_IAP";
			IAPButtonText.text =  PlayerPrefs.GetString (Getit, G2WIAPHelper.DynamicPrices [RALVENIXGameConstants.Last_Current_Index]);

			IAPButton.GetComponent<RectTransform> ().anchoredPosition = IAPButtonPosition;
			CoinsButton.GetComponent<RectTransform> ().anchoredPosition = CoinButtonPosition;
			OrText.SetActive (true);
		}

		if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked == true) {
			CoinsButton.gameObject.SetActive (false);
			IAPButton.gameObject.SetActive (false);
			SelectCurrentCar.gameObject.SetActive (true);
		}


		// The stat and palette refresh runs only when the index lies within the list.
		if (RALVENIXGameConstants.Last_Current_Index >= 0 && RALVENIXGameConstants.Last_Current_Index < LocalGarageOrder.Count) {
			for (int i = 0; i < 6; i++) {
				if (i < LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._Health) {
					healthBars [i].GetComponent<Image> ().sprite = barON;
				} else {
					healthBars [i].GetComponent<Image> ().sprite = barOFF;
				}
			}
			CarSpeed.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._Speed.ToString () + "mph";
			ColorButton_1.GetComponent<Image> ().color = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._PalleteColor [0]; 
			ColorButton_2.GetComponent<Image> ().color = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._PalleteColor [1]; 
			ColorButton_3.GetComponent<Image> ().color = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._PalleteColor [2]; 
			ColorButton_4.GetComponent<Image> ().color = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._PalleteColor [3]; 
		}
		// At index 0, Previous is disabled and Next enabled. Any later index re-enables Next,
		// since moving back always leaves a car ahead.
		if (RALVENIXGameConstants.Last_Current_Index == 0) {
			PreviousButton.interactable = false;
			NextButton.interactable = true;
		} else if (RALVENIXGameConstants.Last_Current_Index > 0) {
			NextButton.interactable = true;
		} else {
			PreviousButton.interactable = true;
		}

		if (RALVENIXGameConstants.IsColorPickerPurchased == true) {
			ColorButtonParent.SetActive (false);
			ColorSliderPurchase.SetActive (false);
			ColorSliderParent.SetActive (true);
		}
		// Restores the slider position saved for this car.
		ColorSlider.value = PlayerPrefs.GetFloat (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName + "ColoSliderVal");
	}

	/// <summary>
	/// Starts a non-consumable store purchase for an IAP-unlockable car that has a product id. On
	/// success it grants achievements, saves the unlock flag and the car as current, counts the car
	/// as owned, logs the purchase and calls ReInit. A failure is only logged.
	/// </summary>
	public void IAPPurchaseButton ()
	{
		GAHelper.LogEvent ("Get Car " + RALVENIXGameConstants.Last_Current_Index.ToString (), "Tapped");
		// Without reachability, no purchase is attempted and an Android alert is shown instead.
		if (Application.internetReachability != NetworkReachability.NotReachable) {


			if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByIAP == true) {
				if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IAP_id != null) {
					IAP.purchaseNonconsumableProduct (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IAP_id, (didSucceed, error) => {
						if (!didSucceed) {
							Debug.Log ("purchase error: " + error);
						} else {
							GameServicesHelper.UnlockAchievements (RALVENIXGameConstants.ACH_Collector);
							GameServicesHelper.UnlockAchievements (RALVENIXGameConstants.ACH_Owned_It);
							// ReInit reads back this "CarIsUnlock_" key plus the car name to mark
							// the car unlocked.
							P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);
							PlayerPrefs.SetString ("CurrentCar", LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName);
							PlayerPrefs.Save ();
							Profile.CarsOwned++;
							GAHelper.LogEvent ("Buy Car " + RALVENIXGameConstants.Last_Current_Index.ToString (), "GamePlayCount", RALVENIXGameConstants.GamePlayCounter.ToString (), 1);
							GameServicesHelper.UnlockAchievements (RALVENIXGameConstants.ACH_Big_Spender);
							// ReInit rebuilds the list so the bought car shows the drive button.
							StartCoroutine (ReInit ());
						}
					});
				}
			
			}

		} else {
			EtceteraAndroid.showAlert ("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
		}
	}

	/// <summary>
	/// Applies only to coin-unlockable cars. The Collector achievement is granted before the
	/// balance is checked. If the balance covers CoinValue, the price is subtracted and the unlock
	/// and current car are saved. Otherwise the locked-car popup opens.
	/// </summary>
	public void CoinPurchaseButton ()
	{
		if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByCoin == true) {

			GameServicesHelper.UnlockAchievements (RALVENIXGameConstants.ACH_Collector);
			Debug.Log ("coin blanc :" + PlayerPrefs.GetInt (RALVENIXGameConstants.KEY_COINBALANCE) + "current coins : " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue);
			if (ScoreManager.GetCoinBalance () >= LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue) {
				// The new balance is the stored balance minus the price. For example, 500 coins
				// minus a price of 300 writes 200.
				P31Prefs.setInt (RALVENIXGameConstants.KEY_COINBALANCE, PlayerPrefs.GetInt (RALVENIXGameConstants.KEY_COINBALANCE) - LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue);
				// Keeps a running total of coins spent, which is sent to analytics.
				RALVENIXGameConstants.TotalCreditsUsed = RALVENIXGameConstants.TotalCreditsUsed + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue;
				Profile.CarsOwned ++;
				GAHelper.LogEvent ("Tolal Credits Used ",  "Coins", RALVENIXGameConstants.TotalCreditsUsed.ToString (), 1);
				P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);
				PlayerPrefs.SetString ("CurrentCar", LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName);
				PlayerPrefs.Save ();
				coinBalance.text = ScoreManager.GetCoinBalance ().ToString ();

				GAHelper.LogEvent ("Unlock Car " + RALVENIXGameConstants.Last_Current_Index.ToString (), "GamePlayCount", RALVENIXGameConstants.GamePlayCounter.ToString (), 1);
				GameServicesHelper.UnlockAchievements (RALVENIXGameConstants.ACH_Big_Spender);

				// ReInit applies the new unlock flag and swaps the coin button for the drive
				// button.
				StartCoroutine (ReInit ());
			}
			else 
			{
				// This popup offers LaterCar to close it or CarPopUpStore to open the store.
				CarLockedPopUp.SetActive (true);

			}
		}

	}

	public void LaterCar(){
		CarLockedPopUp.SetActive (false);
	}
	/// <summary>
	/// Closes the popup before the store scene is loaded on top of the garage.
	/// </summary>
	public void CarPopUpStore(){
		CarLockedPopUp.SetActive (false);
		OpenStore ();
	}
	public void LaterColorSlider(){
		NotEnoughCoinsSlider.SetActive (false);
	}
	/// <summary>
	/// Closes the not-enough-coins popup before the store scene is loaded on top of the garage.
	/// </summary>
	public void ColorSliderStore(){
		NotEnoughCoinsSlider.SetActive (false);
		OpenStore ();
	}
	/// <summary>
	/// Saves the shown car as "CurrentCar". Update rewrites this button's text every frame, so the
	/// "SELECTED" label is replaced on the next frame.
	/// </summary>
	public void SelectCar ()
	{
		SelectCurrentCar.GetComponentInChildren<Text> ().text = "SELECTED";
		PlayerPrefs.SetString ("CurrentCar", LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName);
		PlayerPrefs.Save ();
		GAHelper.LogEvent ("Select Car " + RALVENIXGameConstants.Last_Current_Index.ToString (), "Tapped");
	}

	/// <summary>
	/// Runs only while the slider panel is active. It maps slider ranges to hues: 0 is red, 1
	/// green, 2 blue, 3 red and 4 black, and above 4 all three channels rise together. For example,
	/// 1.25 gives r 0, g 0.75, b 0.25, and 4.5 gives a 0.5 gray. A negative value matches no range
	/// and changes no color.
	/// </summary>
	public void ColorSliderValueChange ()
	{

		if (ColorSliderParent.activeInHierarchy == true) {
			if (ColorSlider.value >= 0 && ColorSlider.value <= 1) {
				ColorFromSlider.r = 1.0F - ColorSlider.value;
				ColorFromSlider.g = ColorSlider.value;
				ColorFromSlider.b = 0;
				SliderColorApplication (ColorFromSlider);

			} else if (ColorSlider.value > 1 && ColorSlider.value <= 2) {
				float tempVal = (ColorSlider.value - 1) / 1;
				ColorFromSlider.g = 1.0F - tempVal;
				ColorFromSlider.b = tempVal;
				ColorFromSlider.r = 0;
				SliderColorApplication (ColorFromSlider);
			} else if (ColorSlider.value > 2 && ColorSlider.value <= 3) {
				float tempVal = (ColorSlider.value - 2) / 1;
				ColorFromSlider.g = 0;
				ColorFromSlider.b = 1.0F - tempVal;
				ColorFromSlider.r = tempVal;
				SliderColorApplication (ColorFromSlider);
			} else if (ColorSlider.value > 3 && ColorSlider.value <= 4) {
				float tempVal = (ColorSlider.value - 3) / 1;
				ColorFromSlider.g = 0;
				ColorFromSlider.b = 0;
				ColorFromSlider.r = 1.0F - tempVal;
				SliderColorApplication (ColorFromSlider);
			} else if (ColorSlider.value > 4) {
				float tempVal = (ColorSlider.value - 4) / 1;
				ColorFromSlider.g = tempVal;
				ColorFromSlider.b = tempVal;
				ColorFromSlider.r = tempVal;
				SliderColorApplication (ColorFromSlider);
			}
			// The slider value is saved per car even when no range matched. Start, _Next and
			// _Previous restore it.
			PlayerPrefs.SetFloat (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName + "ColoSliderVal", ColorSlider.value);
			PlayerPrefs.Save ();
		}

	}

	/// <summary>
	/// Uses the same hue mapping on DemoSlider but saves nothing and does not check which panel is
	/// active.
	/// </summary>
	public void Demo_ColorSliderValueChange ()
	{
		if (DemoSlider.value >= 0 && DemoSlider.value <= 1) {
			DemoColorFromSlider.r = 1.0F - DemoSlider.value;
			DemoColorFromSlider.g = DemoSlider.value;
			DemoColorFromSlider.b = 0;
			Demo_SliderColorApplication (DemoColorFromSlider);

		} else if (DemoSlider.value > 1 && DemoSlider.value <= 2) {
			float tempVal = (DemoSlider.value - 1) / 1;
			DemoColorFromSlider.g = 1.0F - tempVal;
			DemoColorFromSlider.b = tempVal;
			DemoColorFromSlider.r = 0;
			Demo_SliderColorApplication (DemoColorFromSlider);
		} else if (DemoSlider.value > 2 && DemoSlider.value <= 3) {
			float tempVal = (DemoSlider.value - 2) / 1;
			DemoColorFromSlider.g = 0;
			DemoColorFromSlider.b = 1.0F - tempVal;
			DemoColorFromSlider.r = tempVal;
			Demo_SliderColorApplication (DemoColorFromSlider);
		} else if (DemoSlider.value > 3 && DemoSlider.value <= 4) {
			float tempVal = (DemoSlider.value - 3) / 1;
			DemoColorFromSlider.g = 0;
			DemoColorFromSlider.b = 0;
			DemoColorFromSlider.r = 1.0F - tempVal;
			Demo_SliderColorApplication (DemoColorFromSlider);
		} else if (DemoSlider.value > 4) {
			float tempVal = (DemoSlider.value - 4) / 1;
			DemoColorFromSlider.g = tempVal;
			DemoColorFromSlider.b = tempVal;
			DemoColorFromSlider.r = tempVal;
			Demo_SliderColorApplication (DemoColorFromSlider);
		}


	}

	/// <summary>
	/// Indices 0 to 3 switch the car to that palette material and save the index. Index 4 is the
	/// slider material: it opens the purchase panel if the picker is not bought, and otherwise only
	/// saves 4. The analytics name adds one, so index 0 logs "Select Color 1".
	/// </summary>
	public void ColorButton_MultipleColor_func(int MatNo){
		GAHelper.LogEvent ("Select Color " + (MatNo+1).ToString(), "Tapped");
		if (MatNo != 4) {
			Cars FindMe = GameObject.FindObjectOfType<Cars> ();
			FindMe.SwitchColor (MatNo);
			PlayerPrefs.SetInt ("CurrentColorOf_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, MatNo);
			PlayerPrefs.Save ();
		}else if(RALVENIXGameConstants.IsColorPickerPurchased == false){
			ColorButtonParent.SetActive (false);
			ColorSliderPurchase.SetActive (true);
		}else {
			PlayerPrefs.SetInt ("CurrentColorOf_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, MatNo);
			PlayerPrefs.Save ();
		}
	}

	/// <summary>
	/// Brings back the four color buttons in place of the slider panel.
	/// </summary>
	public void CloseSlider(){
		ColorSliderParent.SetActive (false);
		ColorButtonParent.SetActive (true);
	}

	/// <summary>
	/// Writes the color into material slot 4 of the Cars object in the scene and switches the car
	/// to it. It saves slot 4 as the car's current color, along with the red, green and blue values
	/// under keys ending in the car name. Alpha is not saved, and nothing happens when no Cars
	/// object is found.
	/// </summary>
	public void SliderColorApplication (Color SliderVal)
	{


		ColorFromSlider = SliderVal;

		if (GameObject.FindObjectOfType<Cars> () != null) {
			GameObject.FindObjectOfType<Cars> ().myMaterials [4].color = SliderVal;
			GameObject.FindObjectOfType<Cars> ().SwitchColor (4);
			string DebugIt = (GameObject.FindObjectOfType<Cars> ().carName);

			MonoBehaviour.print ("Car name " + DebugIt);
			PlayerPrefs.SetInt ("CurrentColorOf_" + GameObject.FindObjectOfType<Cars> ().carName, 4);
			PlayerPrefs.SetFloat ("ColorCodeOf5thMat_red_" + DebugIt, ColorFromSlider.r);
			PlayerPrefs.SetFloat ("ColorCodeOf5thMat_green_" + DebugIt, ColorFromSlider.g);
			PlayerPrefs.SetFloat ("ColorCodeOf5thMat_blue_" + DebugIt, ColorFromSlider.b);
			PlayerPrefs.Save ();
		}

	}

	/// <summary>
	/// The argument is replaced by the DemoColorFromSlider field, which is the value its caller
	/// passes anyway. The color is applied to slot 4 without saving anything.
	/// </summary>
	public void Demo_SliderColorApplication (Color DemoSliderVal)
	{


		DemoSliderVal = DemoColorFromSlider;

		if (GameObject.FindObjectOfType<Cars> () != null) {
			GameObject.FindObjectOfType<Cars> ().myMaterials [4].color = DemoSliderVal;
			GameObject.FindObjectOfType<Cars> ().SwitchColor (4);
	
		}
	}

	/// <summary>
	/// CHALLENGE and NORMAL modes each go straight to their level-select scene. The
	/// GarageFromLevelSelect and GarageFromLevelEnd branches are reached only when gameModePF is
	/// neither of those, and with no flag set the final branch returns to ChapterSelect.
	/// </summary>
	public void BackToChapterSelectButton ()
	{
		if (RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE) {
			RALVENIXGameConstants.GarageFromLevelSelect = false;
			RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;
			SceneManager.LoadScene ("LevelSelect_Challenge");
		}else if(RALVENIXGameConstants.gameModePF == GameModePF.NORMAL){
			RALVENIXGameConstants.GarageFromLevelSelect = false;
			RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;
			SceneManager.LoadScene ("LevelSelect");
		}
		else if (RALVENIXGameConstants.GarageFromLevelSelect == true) {
			RALVENIXGameConstants.GarageFromLevelSelect = false;
			RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;
			if (RALVENIXGameConstants.gameModePF == GameModePF.NORMAL) {
				SceneManager.LoadScene ("LevelSelect");
			} else if (RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE) {
				SceneManager.LoadScene ("LevelSelect_Challenge");
			}
		}else if (RALVENIXGameConstants.GarageFromLevelEnd == true) {
			RALVENIXGameConstants.GarageFromLevelSelect = false;
			RALVENIXGameConstants.GarageFromLevelEnd = false;
			RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;
			if (RALVENIXGameConstants.gameModePF == GameModePF.NORMAL) {
				SceneManager.LoadScene ("LevelSelect");
			} else if (RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE) {
				SceneManager.LoadScene ("LevelSelect_Challenge");
			}
		} else {
			RALVENIXGameConstants.gameState = GameStates.CHAPTER_SELECT;
			SceneManager.LoadScene ("ChapterSelect");
		}
	}

	/// <summary>
	/// Leaves the picker offer and re-applies the car's saved color index, which is 0 when none was
	/// saved.
	/// </summary>
	public void CloseSliderPurchaseButton ()
	{
		ColorButtonParent.SetActive (true);
		ColorSliderPurchase.SetActive (false);

		int CurrentColorIndex = PlayerPrefs.GetInt ("CurrentColorOf_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName);
		print ("Color code : " + CurrentColorIndex);
		GameObject.FindObjectOfType<Cars> ().SwitchColor (CurrentColorIndex);
	}

	/// <summary>
	/// If the balance covers colorsliderunlock_coins, it opens the slider, marks the picker as
	/// bought in the static constants, paints the car red and deducts the price. For example, 1000
	/// coins minus 250 leaves 750. Otherwise the not-enough-coins popup opens.
	/// </summary>
	public void ColorSliderPurchaseButton ()
	{
		if (ScoreManager.GetCoinBalance () >= RALVENIXGameConstants.colorsliderunlock_coins) {
			ColorSliderPurchase.SetActive (false);
			ColorButtonParent.SetActive (false);
			ColorSliderParent.SetActive (true);
			RALVENIXGameConstants.IsColorPickerPurchased = true;
			// Opaque red is the color slider value 0 produces, so it is the slider's starting
			// color. SliderColorApplication also saves it as the car's current color.
			Color Red = new Color (1,0,0,1);
			SliderColorApplication (Red);
			P31Prefs.setInt (RALVENIXGameConstants.KEY_COINBALANCE, ScoreManager.GetCoinBalance () - RALVENIXGameConstants.colorsliderunlock_coins);
			PlayerPrefs.Save ();
			RALVENIXGameConstants.TotalCreditsUsed = RALVENIXGameConstants.TotalCreditsUsed + RALVENIXGameConstants.colorsliderunlock_coins;

			GAHelper.LogEvent ("Tolal Credits Used ",  "Coins", RALVENIXGameConstants.TotalCreditsUsed.ToString (), 1);
			coinBalance.text = ScoreManager.GetCoinBalance ().ToString ();
			GameServicesHelper.UnlockAchievements (RALVENIXGameConstants.ACH_Color_It);
			GAHelper.LogEvent ("Unlock Color Palette", "GamePlayCount", RALVENIXGameConstants.GamePlayCounter.ToString (), 1);
		} else {
			NotEnoughCoinsSlider.SetActive (true);
		}
	}

	/// <summary>
	/// The Store scene is loaded additively, so the garage stays loaded underneath it.
	/// </summary>
	public void OpenStore ()
	{
		GAHelper.LogEvent ("Open Store",  "Source", "Garage",1);
		RALVENIXGameConstants.gameState = GameStates.STORE;

		SceneManager.LoadScene ("Store", LoadSceneMode.Additive);
	}


	/// <summary>
	/// Buys the combo pack. Any failed purchase logs the error and returns. On success it removes
	/// the banner and exit ad views for the device size, sets ComboPurchased, unlocks every car and
	/// calls ReInit.
	/// </summary>
	public void IAP_Combo ()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			IAP.purchaseNonconsumableProduct (RALVENIXGameConstants.IAP_Combo_MegaPack, (didSucceed, error) => {
				Debug.Log ("Purchasing: " + RALVENIXGameConstants.IAP_Combo_MegaPack);
				if (didSucceed == false) {
					if (error != string.Empty || string.IsNullOrEmpty (error)) {
						Debug.Log ("Purchase Error: " + error);
						return;
					}
				}

				MoPub.destroyBanner (DeviceSize.isPhone () ? RALVENIXGameConstants.mopubBannerPhoneID : RALVENIXGameConstants.mopubBannerTabID);
				MoPub.destroyBanner (DeviceSize.isPhone () ? RALVENIXGameConstants.mopubExitAdPhoneID : RALVENIXGameConstants.mopubExitAdTabID);
				RALVENIXGameConstants.ComboPurchased = true;
				// Each unlock key is taken from the sorted list while the flags are set on the
				// unsorted array at the same i. Because both hold every car, every car ends up
				// saved and marked unlocked.
				for (int i = 0; i < CarProperties._instance.Cars.Length; i++) {
					P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [i]._CarName, true);
					PlayerPrefs.Save ();
					CarProperties._instance.Cars [i]._IsCarUnlocked = true;
					CarProperties._instance.Cars [i]._UnlockByCoin = false;
					CarProperties._instance.Cars [i]._UnlockByIAP = false;
				}
				// ReInit reapplies the saved flags and refreshes the buttons for the current car.
				StartCoroutine (ReInit ());

			});
		} else {
			// Shows the same no-connection alert as IAPPurchaseButton, and nothing is purchased.
			EtceteraAndroid.showAlert ("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
		}
	}
}
