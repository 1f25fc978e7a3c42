/*
 * Spawns one car prefab from Resources/CarsPrefab at this object's position and rotation. The very
 * first launch always spawns the Mercedes and clears the first-time flag. Later launches pick a
 * car at random.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RandomizeCars : MonoBehaviour
{
	public Transform camPos;

	// Use this for initialization
	void Start ()
	{
if (RALVENIXGameConstants.startedFirstTime) {
						Instantiate (Resources.Load ("CarsPrefab/Mercedes_AMG_SLS"), transform.position, transform.rotation);
						RALVENIXGameConstants.startedFirstTime = false;
				}
				else {
						// The int overload excludes 15, giving 0 to 14. Values 0 to 13 map to
						// named cars and 14 falls to the default, so each of the 15 cars has a
						// 1-in-15 chance.
						int randomCarIndex = Random.Range (0, 15);
						string carName = string.Empty;
						switch (randomCarIndex) {
						case 0:
								carName = "Aston_Martin_DB5";
								break;
						case 1:
								carName = "Audi_R8";
								break;
					case 2:
						carName = "Chevrolet_Pick_Up";
						// Only the pick-up moves the camera anchor. Other choices leave camPos
						// wherever it already was.
						camPos.localPosition = new Vector3 (-8.57f, 2.76f, -13.67f);
								break;
						case 3:
								carName = "Dodge_Charger_Police";
								break;
						case 4:
								carName = "Ferrari_458";
								break;
						case 5:
								carName = "Ford_Mustang_1969";
								break;
						case 6:
								carName = "Hummer_H3";
								break;
						case 7:
								carName = "Jeep_Wrangler_Rubicon";
								break;
						case 8:
								carName = "Lamborghini_Gallardo";
								break;
						case 9:
								carName = "Zonvord_Wraith";
								break;
					case 10:
						carName = "Nissan_370z";
						break;
						case 11:
								carName = "Nissan_GTR";
								break;
						case 12:
								carName = "Range_Rover";
								break;
						case 13:
								carName = "Toyota_GT86";
								break;
						default:
								carName = "Mercedes_AMG_SLS";
								break;
						}
			// The name must match a prefab under Resources/CarsPrefab. Otherwise Resources.Load
			// returns null and Instantiate throws.
			Instantiate (Resources.Load ("CarsPrefab/" + carName), transform.position, transform.rotation);
			}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
