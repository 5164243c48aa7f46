// Stand-in for the sprite-outline tool Polygon2DExtractor: adds the outline of the object's sprite as a
// path of its PolygonCollider2D. Stand-in textures hold no pixels, so the outline is the sprite's rectangle.
using UnityEngine;

public class Polygon2DExtractor : MonoBehaviour
{
	const float pixelsPerUnit = 100f;

	public void AddNewPolygons()
	{
		SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
		if (spriteRenderer == null || spriteRenderer.sprite == null)
		{
			return;
		}
		PolygonCollider2D polygons = GetComponent<PolygonCollider2D>();
		if (polygons == null)
		{
			polygons = gameObject.AddComponent<PolygonCollider2D>();
		}
		Sprite sprite = spriteRenderer.sprite;
		float left = -sprite.pivot.x / pixelsPerUnit;
		float bottom = -sprite.pivot.y / pixelsPerUnit;
		float right = left + sprite.rect.width / pixelsPerUnit;
		float top = bottom + sprite.rect.height / pixelsPerUnit;
		polygons.SetPath(polygons.pathCount, new Vector2[] {
			new Vector2(left, bottom), new Vector2(right, bottom), new Vector2(right, top), new Vector2(left, top)
		});
	}
}
