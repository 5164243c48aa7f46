// Stand-in for the engine's Collider2D: a flat shape in its object's XY plane, used by 2D raycasts and point tests.
namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		/// True when the world point lies inside the shape.
		public bool OverlapPoint(Vector2 point)
		{
			return ContainsLocal(transform.InverseTransformPoint(new Vector3(point.x, point.y, transform.position.z)));
		}

		internal virtual bool ContainsLocal(Vector2 local)
		{
			return false;
		}

		/// The outlines of the shape, as closed loops of local points.
		internal virtual Vector2[][] LocalOutlines()
		{
			return new Vector2[0][];
		}

		/// Distance along a world ray (unit direction) to the shape's edge; 0 when the ray starts inside.
		internal bool RaycastShape(Vector2 origin, Vector2 direction, float maxDistance, out float distance)
		{
			distance = 0f;
			if (OverlapPoint(origin))
			{
				return true;
			}
			float best = float.MaxValue;
			foreach (Vector2[] loop in LocalOutlines())
			{
				for (int i = 0; i < loop.Length; i++)
				{
					Vector2 a = transform.TransformPoint(loop[i]);
					Vector2 b = transform.TransformPoint(loop[(i + 1) % loop.Length]);
					float t;
					if (RaySegment(origin, direction, a, b, out t) && t < best)
					{
						best = t;
					}
				}
			}
			if (best > maxDistance)
			{
				return false;
			}
			distance = best;
			return true;
		}

		private static bool RaySegment(Vector2 o, Vector2 d, Vector2 a, Vector2 b, out float t)
		{
			t = 0f;
			Vector2 e = b - a;
			float denom = d.x * e.y - d.y * e.x;
			if (Mathf.Abs(denom) < 1E-12f)
			{
				return false;
			}
			Vector2 w = a - o;
			t = (w.x * e.y - w.y * e.x) / denom;
			float u = (w.x * d.y - w.y * d.x) / denom;
			return t >= 0f && u >= 0f && u <= 1f;
		}
	}
}
