// Stand-in for UnityEngine's physics queries (Unity is not rebuilt here): rays tested against Box and Sphere colliders.
using System;

namespace UnityEngine
{
	public struct Ray
	{
		Vector3 m_Origin;
		Vector3 m_Direction;

		public Ray(Vector3 origin, Vector3 direction) { m_Origin = origin; m_Direction = direction.normalized; }

		public Vector3 origin { get { return m_Origin; } set { m_Origin = value; } }
		public Vector3 direction { get { return m_Direction; } set { m_Direction = value.normalized; } }
		public Vector3 GetPoint(float distance) { return m_Origin + m_Direction * distance; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public static class Physics
	{
		public const int IgnoreRaycastLayer = 1 << 2;
		public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			RaycastHit hit;
			return Raycast(new Ray(origin, direction), out hit, maxDistance, layerMask);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);
		}

		public static bool Raycast(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			RaycastHit hit;
			return Raycast(ray, out hit, maxDistance, layerMask);
		}

		// Nearest hit among the enabled colliders of active objects on the masked layers.
		// As in Unity, a collider the ray starts inside is not hit.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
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
		public bool isTrigger;

		// World-space axis-aligned box around the collider.
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

		internal virtual bool RaycastWorld(Ray ray, out RaycastHit hit) { hit = default(RaycastHit); return false; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		public override Bounds bounds
		{
			get
			{
				Transform t = transform;
				Quaternion rot = t.rotation;
				Vector3 half = Vector3.Scale(size * 0.5f, t.lossyScale);
				Vector3 ax = rot * new Vector3(half.x, 0f, 0f), ay = rot * new Vector3(0f, half.y, 0f), az = rot * new Vector3(0f, 0f, half.z);
				Vector3 ext = new Vector3(
					Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x),
					Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y),
					Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
				return new Bounds(t.position + rot * Vector3.Scale(center, t.lossyScale), ext * 2f);
			}
		}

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
			int axis = -1;
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0f)
				{
					if (o[i] < -half[i] || o[i] > half[i]) return false;
					continue;
				}
				float t1 = (-half[i] - o[i]) / d[i], t2 = (half[i] - o[i]) / d[i];
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				if (t1 > tNear) { tNear = t1; axis = i; }
				if (t2 < tFar) tFar = t2;
				if (tNear > tFar) return false;
			}
			if (axis < 0 || tNear < 0f) return false;
			Vector3 n = Vector3.zero;
			n[axis] = d[axis] > 0f ? -1f : 1f;
			n = new Vector3(n.x / scale.x, n.y / scale.y, n.z / scale.z);
			hit.distance = tNear;
			hit.point = ray.GetPoint(tNear);
			hit.normal = (rot * n).normalized;
			hit.collider = this;
			return true;
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;

		Vector3 WorldCenter { get { return transform.position + transform.rotation * Vector3.Scale(center, transform.lossyScale); } }

		float WorldRadius
		{
			get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }
		}

		public override Bounds bounds { get { float r = WorldRadius; return new Bounds(WorldCenter, new Vector3(r, r, r) * 2f); } }

		internal override bool RaycastWorld(Ray ray, out RaycastHit hit)
		{
			hit = default(RaycastHit);
			Vector3 c = WorldCenter;
			float r = WorldRadius;
			Vector3 oc = ray.origin - c;
			float b = Vector3.Dot(oc, ray.direction), q = oc.sqrMagnitude - r * r;
			if (q <= 0f) return false;
			float disc = b * b - q;
			if (disc < 0f) return false;
			float dist = -b - (float)Math.Sqrt(disc);
			if (dist < 0f) return false;
			hit.distance = dist;
			hit.point = ray.GetPoint(dist);
			hit.normal = (hit.point - c).normalized;
			hit.collider = this;
			return true;
		}
	}
}
