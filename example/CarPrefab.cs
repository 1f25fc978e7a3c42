using UnityEngine;

// The car prefabs "CarsPrefab/<name>", one for each car of the catalogue (CarProperties, and RandomizeCars' list).
public static class CarPrefab
{
	public static readonly string[] Names = {
		"Nissan_370z", "Ford_Mustang_1969", "Range_Rover", "Zonvord_Wraith", "Jeep_Wrangler_Rubicon",
		"Aston_Martin_DB5", "Chevrolet_Pick_Up", "Nissan_GTR", "Audi_R8", "Ferrari_458", "Hummer_H3",
		"Toyota_GT86", "Dodge_Charger_Police", "Lamborghini_Gallardo", "Mercedes_AMG_SLS"
	};

	public static void Register()
	{
		foreach (string name in Names) {
			string car = name;
			Engine.RegisterPrefab("CarsPrefab/" + car, root => Build(root, car));
		}
	}

	// Fills root as the prefab holds it: the controller parts on the root, the "Car"-tagged collider
	// two levels below it (Colliders/Body), the painted body and its paints, the interior and the blinker lamps.
	public static void Build(GameObject root, string name)
	{
		root.tag = "Car";
		root.AddComponent<Rigidbody>();
		root.AddComponent<AudioSource>();
		root.AddComponent<VehicleControl>();
		root.AddComponent<CustomPlayerController>();
		Cars cars = root.AddComponent<Cars>();
		cars.carName = name;
		// The lives of a level are the car's health bars of the catalogue.
		if (CarProperties._instance != null)
			foreach (_CarProperties entry in CarProperties._instance.Cars)
				if (entry._CarName == name)
					cars.health = entry._Health;

		GameObject colliders = new GameObject("Colliders");
		colliders.transform.parent = root.transform;
		BoxCollider body = Placeholders.Add<BoxCollider>("Body", colliders.transform);
		body.gameObject.tag = "Car";

		cars.body = Placeholders.Add<Renderer>("BodyMesh", root.transform);
		// The four palette paints and the colour slider's paint.
		cars.myMaterials = new Material[] { new Material(), new Material(), new Material(), new Material(), new Material() };
		cars.interior = Placeholders.Add<Renderer>("Interior", root.transform).gameObject;
		cars.blinkerLights = new GameObject("BlinkerLights");
		cars.blinkerLights.transform.parent = root.transform;
		cars.blinkerLights.SetActive(false);
	}
}
