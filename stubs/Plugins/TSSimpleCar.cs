// Stand-in for Traffic System's TSSimpleCar: an AI car that drives forward unless StopCar holds it.
using UnityEngine;

public class TSSimpleCar : MonoBehaviour
{
	const float Speed = 10f;
	public bool StopCar;

	void Update()
	{
		if (!StopCar)
			transform.Translate(Vector3.forward * (Speed * Time.deltaTime));
	}
}
