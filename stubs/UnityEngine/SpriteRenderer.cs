// Stand-in for the engine's SpriteRenderer: keeps its sprite and tint; draws nothing.
namespace UnityEngine
{
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}
}
