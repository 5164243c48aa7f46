// Stand-in for the engine's MeshCollider: a collider with no mesh data, so rays and overlaps pass through it.
namespace UnityEngine
{
	public class MeshCollider : Collider
	{
	}
}
