// Stand-in for UnityEngine's physics queries (Unity is not rebuilt here): rays tested against box colliders.
using System;

namespace UnityEngine
{
	public struct Ray
	{
		Vector3 m_Origin;
		Vector3 m_Direction;

		public Ray(Vector3 origin, Vector3 direction) { m_Origin = origin; m_Direction = direction.normalized; }

		public Vector3 origin { get { return m_Origin; } }
		public Vector3 direction { get { return m_Direction; } }
		public Vector3 GetPoint(float distance) { return m_Origin + m_Direction * distance; }
	}

	/// <summary>
	/// Unity's RaycastHit also gives normal, transform and rigidbody, which this struct lacks.
	/// </summary>
	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
	}

	public static class Physics
	{
		public const int IgnoreRaycastLayer = 1 << 2;
		public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;

		// Nearest hit among the enabled colliders of active objects on the masked layers.
		// As in Unity, a collider the ray starts inside is not hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			var ray = new Ray(origin, direction);
			hitInfo = default(RaycastHit);
			if (ray.direction.sqrMagnitude == 0f) return false;
			bool found = false;
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				if (c == null || !c.enabled || !c.gameObject.activeInHierarchy || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				RaycastHit hit;
				if (c.RaycastWorld(ray, out hit) && hit.distance <= maxDistance && (!found || hit.distance < hitInfo.distance))
				{
					hitInfo = hit;
					found = true;
				}
			}
			return found;
		}
	}

	public class Collider : Component
	{
		bool m_Enabled = true;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

		/// <summary>
		/// Only BoxCollider overrides this, so any other collider is never hit by Physics.Raycast
		/// here. In Unity every collider shape can be hit.
		/// </summary>
		internal virtual bool RaycastWorld(Ray ray, out RaycastHit hit) { hit = default(RaycastHit); return false; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		// Slab test in the box's own space (the transform's position, rotation and scale undone).
		internal override bool RaycastWorld(Ray ray, out RaycastHit hit)
		{
			hit = default(RaycastHit);
			Transform t = transform;
			Quaternion rot = t.rotation, inv = Quaternion.Inverse(rot);
			Vector3 scale = t.lossyScale;
			if (scale.x == 0f || scale.y == 0f || scale.z == 0f) return false;
			Vector3 o = inv * (ray.origin - t.position), d = inv * ray.direction;
			o = new Vector3(o.x / scale.x, o.y / scale.y, o.z / scale.z) - center;
			d = new Vector3(d.x / scale.x, d.y / scale.y, d.z / scale.z);
			Vector3 half = size * 0.5f;
			half = new Vector3(Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z));
			float tNear = float.NegativeInfinity, tFar = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0f)
				{
					if (o[i] < -half[i] || o[i] > half[i]) return false;
					continue;
				}
				float t1 = (-half[i] - o[i]) / d[i], t2 = (half[i] - o[i]) / d[i];
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				if (t1 > tNear) tNear = t1;
				if (t2 < tFar) tFar = t2;
				if (tNear > tFar) return false;
			}
			if (tNear < 0f) return false;
			hit.distance = tNear;
			hit.point = ray.GetPoint(tNear);
			hit.collider = this;
			return true;
		}
	}
}
