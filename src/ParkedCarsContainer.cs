/*
 * Keeps a single persistent car list. The first instance survives scene loads, and any later copy
 * destroys itself, so allCars always comes from the first scene that had one.
 */
using UnityEngine;

public class ParkedCarsContainer : MonoBehaviour
{

		public static ParkedCarsContainer instance;
		public GameObject[] allCars;

		void Awake ()
		{
				if (instance == null) {
						DontDestroyOnLoad (gameObject);
						instance = this;
		
				} else if (instance != this) {
						Destroy (gameObject);
				}
		}

		
	
}
