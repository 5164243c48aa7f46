// Stand-in for the engine's MeshFilter: holds the mesh its object shows.
namespace UnityEngine
{
	public class MeshFilter : Component
	{
		public Mesh mesh;
	}
}
