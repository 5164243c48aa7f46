// Stand-in for the engine's RaycastHit2D: what a 2D raycast struck, and where.
namespace UnityEngine
{
	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }
		public Vector2 point { get; internal set; }
		public float distance { get; internal set; }
	}
}
