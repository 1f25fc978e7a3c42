/*
 * Keeps a single loader alive across scene changes and loads a named scene asynchronously, showing
 * its child objects while loading and hiding them once the load completes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Loading : MonoBehaviour {
	
	public static Loading load;
	public Text loadingPercent;

	void Awake () {
		
		// The first instance survives scene loads and becomes load; any later copy destroys
		// itself.
		if (load == null){
			DontDestroyOnLoad(gameObject);
			load = this;
			
		}
		else if(load != this){
			Destroy(gameObject);
		}
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void LoadLevelWithPercentage(string level)
	{
		
			StartCoroutine("LoadLevelWithPercentageInternal", level);
			foreach (Transform child in transform) 
				child.gameObject.SetActive(true);
	}
	
	IEnumerator LoadLevelWithPercentageInternal(string levelName)
	{
		
		AsyncOperation async = Application.LoadLevelAsync(levelName);
		// The text is set once before the yield, so it shows only the progress at the moment
		// loading began.
		loadingPercent.text= (async.progress*100).ToString ();
		yield return async;
		
		Debug.Log("Loading complete");
		foreach (Transform child in transform) 
			child.gameObject.SetActive(false);

	}
}
