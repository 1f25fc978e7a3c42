/*
 * Sets up one level-select button from the saved progress integer for its level. The level number
 * comes from the GameObject's name, so each button must be named with a plain integer. The stored
 * value chooses between locked, glowing and one to three star sprites. Clicking additively loads
 * the loading scene, and enabling the object replays the glow animation.
 */
using UnityEngine;
using UnityEngine.UI;




public class SelectLevelButtons : MonoBehaviour {
	public Sprite star;
	public Sprite noStar;
	public Sprite lockIcon;

	public Image star1;
	public Image star2;
	public Image star3;
	public GameObject locksprite;
	public GameObject text;

	[HideInInspector]
	public int myButtonNumber = 1;

	Animator _anim;
	Button thisButton;

	public bool isNight;

	void TaskOnClick(){
		Application.LoadLevelAdditive ("Loading");
	}

	// Use this for initialization
	void Start () {
		Button btn = this.GetComponent<Button>();
		btn.onClick.AddListener(TaskOnClick);
		// A name that is not an integer within Int16 range makes Convert throw here, so Start
		// stops before the lock and stars are set.
		myButtonNumber = System.Convert.ToInt16(this.gameObject.name);
		_anim = GetComponent<Animator> ();
		// Level 1 is never locked, even with no saved value, because GetInt returns 0 for a
		// missing key.
		if (PlayerPrefs.GetInt ("Level" + myButtonNumber) == 0 && myButtonNumber != 1) {
			GetComponent<Button> ().interactable = false;
			star2.gameObject.SetActive(false);
			star1.gameObject.SetActive(false);
			star3.gameObject.SetActive(false);
			text.SetActive(false);
			locksprite.SetActive(true);

		} else {
			locksprite.SetActive(false);
		}


		if (PlayerPrefs.GetInt ("Level" + myButtonNumber) == 4) { // all three stars were collected
			star1.sprite = star;
			star2.sprite = star;
			star3.sprite = star;
			text.SetActive(true);
			locksprite.SetActive(false);

		} else if (PlayerPrefs.GetInt ("Level" + myButtonNumber) == 3) { // two stars were acquired
			star1.sprite = star;
			star2.sprite = star;
			text.SetActive(true);
			locksprite.SetActive(false);
		} else if (PlayerPrefs.GetInt ("Level" + myButtonNumber) == 2) { // one star was acquired
			star1.sprite = star;
			text.SetActive(true);
			locksprite.SetActive(false);
		}
		else if(PlayerPrefs.GetInt ("Level" + myButtonNumber) == 1){ // glow button
			_anim.Play("pingpong");
		}

	}
	
	void OnEnable()
	{
		

		
		// OnEnable can run before Start, so the animator and the button's number are fetched here
		// as well.
		_anim = GetComponent<Animator> ();
		myButtonNumber = System.Convert.ToInt16(this.gameObject.name);
		if(PlayerPrefs.GetInt ("Level" + myButtonNumber) == 1){ // glow button
			_anim.Play("pingpong");
		}
	}
}
