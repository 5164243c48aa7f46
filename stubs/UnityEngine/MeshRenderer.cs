// Stand-in for the engine's MeshRenderer: a Renderer for a MeshFilter's mesh; draws nothing.
namespace UnityEngine
{
	public class MeshRenderer : Renderer
	{
	}
}
