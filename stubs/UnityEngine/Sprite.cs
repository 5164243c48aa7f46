// Stand-in for the engine's Sprite: a rectangle of a texture with a pivot.
namespace UnityEngine
{
	public class Sprite : Object
	{
		internal Texture2D texture;
		internal Rect rect;
		internal Vector2 pivot;

		/// The pivot is given from 0 to 1 across the rectangle and kept in pixels, as in the engine.
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			Sprite sprite = new Sprite();
			sprite.texture = texture;
			sprite.rect = rect;
			sprite.pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height);
			return sprite;
		}
	}
}
