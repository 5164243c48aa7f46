// Stand-in for the engine's Texture: an image's size only; no pixels are kept or drawn.
namespace UnityEngine
{
	public class Texture : Object
	{
		internal int textureWidth;
		internal int textureHeight;

		public int width
		{
			get { return textureWidth; }
		}

		public int height
		{
			get { return textureHeight; }
		}
	}
}
