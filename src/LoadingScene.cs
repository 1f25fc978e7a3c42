using UnityEngine;

public class LoadingScene : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
		// Kept across the scene change so OnLevelWasLoaded fires in the new scene and removes it 3
		// seconds later.
		DontDestroyOnLoad(this.gameObject);
		print("Loading added ");
		Time.timeScale=1f;
		
	}
	
	void Update(){
	
	}
	
	

	void OnLevelWasLoaded (int level)
	{
		Invoke ("Destruct",3);
	}

	public void Destruct(){
	
		// Only in city driving are the car cameras started and time resumed before this object
		// is destroyed.
		if(RALVENIXGameConstants.gameModePF==GameModePF.CITY_DRIVING){
			if(Camera.main.GetComponent<CarCameras>() != null)
			Camera.main.GetComponent<CarCameras>().StartCam();
		
			Time.timeScale = 1;
		}	
		Destroy (gameObject);
	}
}
