using UnityEngine;

public class ResetLevel : MonoBehaviour {


	// Use this for initialization
	void Start () {

	}

	public void Reset()
	{
		// Reloads the current scene from scratch, which discards all of its state.
		Application.LoadLevel(Application.loadedLevel);
	}
}
