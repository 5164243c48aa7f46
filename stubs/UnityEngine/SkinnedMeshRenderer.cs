// Stand-in for the engine's SkinnedMeshRenderer: a Renderer for an animated mesh; draws nothing.
namespace UnityEngine
{
	public class SkinnedMeshRenderer : Renderer
	{
	}
}
