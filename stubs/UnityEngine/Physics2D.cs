// Stand-in for the engine's 2D physics: raycasts over the scene's 2D colliders (boxes and polygons).
namespace UnityEngine
{
	public static class Physics2D
	{
		/// The nearest 2D collider on the masked layers along the ray; a blank hit (no collider) when there is none.
		/// A ray starting inside a collider hits it where it starts.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			RaycastHit2D best = new RaycastHit2D();
			Vector2 dir = direction.normalized;
			foreach (Object o in Object.FindObjectsOfType(typeof(Collider2D)))
			{
				Collider2D c = (Collider2D)o;
				if (!c.enabled || c.isDestroyed || (layerMask & (1 << c.gameObject.layer)) == 0)
				{
					continue;
				}
				float d;
				if (c.RaycastShape(origin, dir, distance, out d) && (best.collider == null || d < best.distance))
				{
					best.collider = c;
					best.distance = d;
					best.point = origin + dir * d;
				}
			}
			return best;
		}
	}
}
