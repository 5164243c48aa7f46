// Stand-in for the engine's BoxCollider: a box (centre and size in local space) that turns and scales with its object.
namespace UnityEngine
{
	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal override bool hasShape
		{
			get { return true; }
		}

		internal override Bounds WorldBounds()
		{
			return LocalBoxWorldBounds(transform, center - size / 2f, center + size / 2f);
		}

		internal override Vector3 ClosestPoint(Vector3 point)
		{
			Vector3 p = transform.InverseTransformPoint(point);
			Vector3 min = center - size / 2f;
			Vector3 max = center + size / 2f;
			p = new Vector3(Mathf.Clamp(p.x, min.x, max.x), Mathf.Clamp(p.y, min.y, max.y), Mathf.Clamp(p.z, min.z, max.z));
			return transform.TransformPoint(p);
		}

		internal override bool RaycastShape(Ray ray, float maxDistance, out float distance)
		{
			return RaycastLocalBox(transform, center - size / 2f, center + size / 2f, ray, maxDistance, out distance);
		}
	}
}
