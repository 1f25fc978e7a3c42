// Stand-in for Unity's engine: Rigidbody, colliders, Collision, Physics. No simulation: values are held,
// trigger and collision messages come from the host (Engine.Send).
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float drag;
		public float angularDrag = 0.05f;
		public float mass = 1f;
		public bool isKinematic;
		public bool freezeRotation;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
	}

	// The argument of OnCollisionEnter: the other object.
	public class Collision
	{
		readonly GameObject other;

		public Collision(GameObject other)
		{
			this.other = other;
		}

		public GameObject gameObject { get { return other; } }
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	// Nothing is ever hit: there is no physics scene.
	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			return false;
		}
	}
}
