// Stand-in for the engine's Collider: a simple 3D shape on its object, used by raycasts, overlaps and trigger contacts.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		/// The world-space box around the shape.
		public Bounds bounds
		{
			get { return WorldBounds(); }
		}

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float distance;
			if (!RaycastShape(ray, maxDistance, out distance))
			{
				return false;
			}
			hitInfo.collider = this;
			hitInfo.distance = distance;
			hitInfo.point = ray.GetPoint(distance);
			return true;
		}

		/// Takes part in physics: enabled, alive and on an active object.
		internal bool isLive
		{
			get { return enabled && !isDestroyed && !ReferenceEquals(gameObject, null) && gameObject.activeInHierarchy; }
		}

		/// The rigidbody on this object or the nearest parent, as the engine attaches it.
		internal Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; !ReferenceEquals(t, null); t = t.parent)
				{
					Rigidbody body = t.GetComponent<Rigidbody>();
					if (body != null)
					{
						return body;
					}
				}
				return null;
			}
		}

		internal virtual Bounds WorldBounds()
		{
			return new Bounds(transform.position, Vector3.zero);
		}

		/// False for a collider whose shape is not known here; physics queries skip it.
		internal virtual bool hasShape
		{
			get { return false; }
		}

		/// The point of the shape nearest to a world point (the point itself when inside).
		internal virtual Vector3 ClosestPoint(Vector3 point)
		{
			return transform.position;
		}

		/// Distance along the ray to where it enters the shape, when that is within maxDistance.
		internal virtual bool RaycastShape(Ray ray, float maxDistance, out float distance)
		{
			distance = 0f;
			return false;
		}

		/// Slab test of a ray against the box [min, max] in the space of the given transform.
		internal static bool RaycastLocalBox(Transform space, Vector3 min, Vector3 max, Ray ray, float maxDistance, out float distance)
		{
			distance = 0f;
			Vector3 o = space.InverseTransformPoint(ray.origin);
			Vector3 d = space.InverseTransformPoint(ray.origin + ray.direction) - o;
			float tMin = 0f;
			float tMax = maxDistance;
			for (int axis = 0; axis < 3; axis++)
			{
				float oa = axis == 0 ? o.x : axis == 1 ? o.y : o.z;
				float da = axis == 0 ? d.x : axis == 1 ? d.y : d.z;
				float lo = axis == 0 ? min.x : axis == 1 ? min.y : min.z;
				float hi = axis == 0 ? max.x : axis == 1 ? max.y : max.z;
				if (Mathf.Abs(da) < 1E-12f)
				{
					if (oa < lo || oa > hi)
					{
						return false;
					}
					continue;
				}
				float t1 = (lo - oa) / da;
				float t2 = (hi - oa) / da;
				if (t1 > t2)
				{
					float t = t1;
					t1 = t2;
					t2 = t;
				}
				tMin = Mathf.Max(tMin, t1);
				tMax = Mathf.Min(tMax, t2);
				if (tMin > tMax)
				{
					return false;
				}
			}
			distance = tMin;
			return true;
		}

		/// The world box around the local box [min, max] of the given transform.
		internal static Bounds LocalBoxWorldBounds(Transform space, Vector3 min, Vector3 max)
		{
			Vector3 lo = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			Vector3 hi = new Vector3(float.MinValue, float.MinValue, float.MinValue);
			for (int i = 0; i < 8; i++)
			{
				Vector3 corner = new Vector3((i & 1) == 0 ? min.x : max.x, (i & 2) == 0 ? min.y : max.y, (i & 4) == 0 ? min.z : max.z);
				Vector3 p = space.TransformPoint(corner);
				lo = new Vector3(Mathf.Min(lo.x, p.x), Mathf.Min(lo.y, p.y), Mathf.Min(lo.z, p.z));
				hi = new Vector3(Mathf.Max(hi.x, p.x), Mathf.Max(hi.y, p.y), Mathf.Max(hi.z, p.z));
			}
			return new Bounds((lo + hi) / 2f, hi - lo);
		}
	}
}
