// Stand-in for Simple Waypoint System's minimalMove: once started, moves its object forward each frame.
using UnityEngine;

namespace SWS
{
	public class minimalMove : MonoBehaviour
	{
		const float Speed = 10f;
		bool moving;

		public void StartMove()
		{
			moving = true;
		}

		void Update()
		{
			if (moving)
				transform.Translate(Vector3.forward * (Speed * Time.deltaTime));
		}
	}
}
