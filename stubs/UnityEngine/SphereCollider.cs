// Stand-in for the engine's SphereCollider: a sphere (centre and radius in local space, scaled by the largest world scale).
namespace UnityEngine
{
	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;

		internal Vector3 worldCenter
		{
			get { return transform.TransformPoint(center); }
		}

		internal float worldRadius
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return radius * Mathf.Max(Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y)), Mathf.Abs(s.z));
			}
		}

		internal override bool hasShape
		{
			get { return true; }
		}

		internal override Bounds WorldBounds()
		{
			return new Bounds(worldCenter, Vector3.one * (worldRadius * 2f));
		}

		internal override Vector3 ClosestPoint(Vector3 point)
		{
			Vector3 c = worldCenter;
			float r = worldRadius;
			Vector3 d = point - c;
			if (d.sqrMagnitude <= r * r)
			{
				return point;
			}
			return c + d.normalized * r;
		}

		internal override bool RaycastShape(Ray ray, float maxDistance, out float distance)
		{
			distance = 0f;
			Vector3 c = worldCenter;
			float r = worldRadius;
			Vector3 m = ray.origin - c;
			float b = Vector3.Dot(m, ray.direction);
			float cc = Vector3.Dot(m, m) - r * r;
			if (cc > 0f && b > 0f)
			{
				return false;
			}
			float disc = b * b - cc;
			if (disc < 0f)
			{
				return false;
			}
			float t = -b - Mathf.Sqrt(disc);
			// Rays starting inside hit at 0 here, while Unity's raycasts miss colliders containing
			// their origin.
			if (t < 0f)
			{
				t = 0f;
			}
			if (t > maxDistance)
			{
				return false;
			}
			distance = t;
			return true;
		}
	}
}
