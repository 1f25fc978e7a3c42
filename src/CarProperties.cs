using UnityEngine;

/// <summary>
/// The catalogue of cars, in garage order. Cars[0] is the default car. Settings restores the cars
/// sold by purchase by their slots 12, 13 and 14. Kept across scenes.
/// </summary>
public class CarProperties : MonoBehaviour
{
	public static CarProperties _instance;
	public _CarProperties[] Cars;

	void Awake ()
	{
		if (_instance != null && _instance != this) {
			Destroy (gameObject);
			return;
		}
		_instance = this;
		DontDestroyOnLoad (gameObject);

		// The inspector held the catalogue.
		Cars = new _CarProperties[] {
			Car ("Nissan_370z", 3, 130, null),
			Car ("Ford_Mustang_1969", 3, 135, null),
			Car ("Range_Rover", 4, 120, null),
			Car ("Zonvord_Wraith", 4, 140, null),
			Car ("Jeep_Wrangler_Rubicon", 5, 110, null),
			Car ("Aston_Martin_DB5", 4, 145, null),
			Car ("Chevrolet_Pick_Up", 5, 115, null),
			Car ("Nissan_GTR", 4, 170, null),
			Car ("Audi_R8", 4, 180, null),
			Car ("Ferrari_458", 4, 190, null),
			Car ("Hummer_H3", 6, 120, null),
			Car ("Toyota_GT86", 5, 150, null),
			Car ("Dodge_Charger_Police", 5, 160, RALVENIXGameConstants.IAP_Dodge_Charger_Police),
			Car ("Lamborghini_Gallardo", 5, 200, RALVENIXGameConstants.IAP_Lamborghini_Gallardo),
			Car ("Mercedes_AMG_SLS", 6, 195, RALVENIXGameConstants.IAP_Mercedes_AMG_SLS)
		};
		for (int i = 0; i < Cars.Length; i++) {
			Cars [i]._CarNumbInGarage = i;
		}
		// The default car is owned from the start.
		Cars [0]._IsCarUnlocked = true;
		Cars [0]._UnlockByCoin = false;
	}

	static _CarProperties Car (string carName, int health, int speed, string iapId)
	{
		_CarProperties car = new _CarProperties ();
		car._CarName = carName;
		car._UnlockByCoin = true;
		car._UnlockByIAP = iapId != null;
		car._IAP_id = iapId;
		car._Health = health;
		car._Speed = speed;
		car._PalleteColor = new Color[] {
			new Color (0.8f, 0.1f, 0.1f, 1f),
			new Color (1f, 1f, 1f, 1f),
			new Color (0.1f, 0.1f, 0.1f, 1f),
			new Color (0.1f, 0.3f, 0.8f, 1f)
		};
		return car;
	}
}
