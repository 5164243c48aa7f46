// Stand-in for the engine's Ray: an origin and a unit direction.
namespace UnityEngine
{
	public struct Ray
	{
		internal readonly Vector3 origin;
		internal readonly Vector3 direction;

		internal Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}

		internal Vector3 GetPoint(float distance) { return origin + direction * distance; }
	}
}
