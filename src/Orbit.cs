/*
 * Implements a mouse-driven orbit camera around the first "Car"-tagged object. Holding the left
 * button orbits the camera at `distance`. Adding the right button also turns the car, and a middle
 * click toggles between a 1-unit front view and the saved distance. Every frame, a raycast from
 * the car toward the camera pulls the camera in to any hit point.
 */
using UnityEngine;

public class Orbit : MonoBehaviour
{
		public Camera mainCamera;
		public Transform player;

		public float distance = 5.0f;
		public float xSpeed = 120.0f;
		public float ySpeed = 120.0f;

		public float distanceMin = .5f;
		public float distanceMax = 15f;

		private float x = 0.0f;
		private float y = 0.0f;
		bool click;
		float curDist;

		
		
		
		void Start ()
		{
				Vector3 angles = transform.eulerAngles;
				// Seeds yaw and pitch from the starting rotation so the first drag doesn't snap
				// the camera.
				x = angles.y;
				y = angles.x;
				mainCamera = Camera.main;
				
		}
		
		void LateUpdate ()
		{
		// Until a "Car"-tagged object exists this frame does nothing.
		if (player == null) {
			GameObject car = GameObject.FindGameObjectWithTag ("Car");
			if (car != null)
				player = car.transform;
			return;
		}
				if (Input.GetMouseButton (0)) { //camera rotate

			// Yaw speed is scaled by distance, so the camera sweeps horizontally faster when it is
			// farther away. The 0.02 factor converts axis deltas into degrees.
			x += Input.GetAxis ("Mouse X") * xSpeed * distance * 0.02f;
			y -= Input.GetAxis ("Mouse Y") * ySpeed * 0.02f;
				
			
						       



			Quaternion rotation = Quaternion.Euler (y, x, 0);
			
			Vector3 position = rotation * new Vector3 (0.0f, 0.0f, -distance) + player.position;
			
			transform.rotation = rotation;
			transform.position = position;
						
			// This is the quaternion's x component, in the range -1 to 1, not an Euler angle.
			float aY = transform.rotation.x;
			if (Input.GetMouseButton (1)) { //car rotate
				player.eulerAngles = new Vector3 (mainCamera.transform.eulerAngles.x + aY, transform.eulerAngles.y, transform.eulerAngles.z);
				
			}
			if (Input.GetMouseButtonDown (2)) {
				if (!click) {
					click = true;
					curDist = distance;
					// This evaluates to -1, so the offset becomes (0, 0, 1) and places the camera
					// 1 unit in front of the car. The next middle click restores curDist.
					distance = distance - distance - 1f;
				} else {
					distance = curDist;
					click = false;
				}
						
			}

		}


		
		RaycastHit hit;
		// The cast length uses the absolute distance, so the flipped -1 case still casts 1 unit.
		// The cast runs every frame, even without mouse input.
		if (Physics.Raycast (player.position, (transform.position - player.position).normalized, out hit, (distance <= 0 ? -distance : distance))) {
			transform.position = hit.point;
		}
				
		}
}
