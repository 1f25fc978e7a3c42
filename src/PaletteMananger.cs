using UnityEngine;

public class PaletteMananger : MonoBehaviour {

	public static PaletteMananger palette;
	public GameObject[] allPalettes;

	// Use this for initialization
	void Awake () {
		// The last instance to wake becomes the static palette; nothing clears it on destroy.
		palette = this;
	}

	void Start ()
	{
	}

	// Update is called once per frame
	void Update () {
	
	}
}
