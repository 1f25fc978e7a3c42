/*
 * Hides the rate-us button, together with any active StarsRequired object, when the dynamic
 * rate-us flag is off or the stored "rated" value is 1.
 */
using UnityEngine;

public class RateUsButton : MonoBehaviour {

	// Use this for initialization
	public void Start () {
		if (!GameConstants.dynamic_rateus) {
			if(GameObject.FindObjectOfType <StarsRequired>() != null)
			{
				GameObject.FindObjectOfType <StarsRequired>().gameObject.SetActive (false);
			}
			print ("here");
			gameObject.SetActive (false);
		}

		// GetInt returns 0 for a missing key, so the button stays visible until "rated" has been
		// set to 1.
		if (PlayerPrefs.GetInt ("rated") == 1) {
			if(GameObject.FindObjectOfType <StarsRequired>() != null)
			{
				GameObject.FindObjectOfType <StarsRequired>().gameObject.SetActive (false);
			}
			gameObject.SetActive (false);
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
