// Stand-in for the engine's RaycastHit: what a 3D raycast struck, and where.
namespace UnityEngine
{
	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
	}
}
