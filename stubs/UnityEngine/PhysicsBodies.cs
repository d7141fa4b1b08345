// Stand-in for Unity's physics bodies (Rigidbody, Cloth): forces change the velocities held; no simulation moves the body.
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

		// A force acts for one fixed step. Kinematic bodies take no forces.
		public void AddForce(Vector3 force)
		{
			if (!isKinematic) velocity += force * (Time.fixedDeltaTime / mass);
		}
		public void AddRelativeForce(Vector3 force) { AddForce(transform.rotation * force); }
		public void AddTorque(Vector3 torque)
		{
			if (!isKinematic) angularVelocity += torque * (Time.fixedDeltaTime / mass);
		}
		// Pushes away from the explosion, weaker with distance, nothing beyond the radius.
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
		{
			Vector3 away = transform.position - explosionPosition;
			float distance = away.magnitude;
			if (distance > explosionRadius) return;
			Vector3 dir = distance > 0f ? away * (1f / distance) : Vector3.up;
			AddForce(dir * (explosionForce * (1f - distance / explosionRadius)));
		}
	}

	public class Cloth : Component
	{
		public bool enabled = true;
	}
}
