// Stand-in for the engine's Rigidbody: keeps its settings; it only makes its colliders report trigger contacts (nothing moves).
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public bool isKinematic;
	}
}
