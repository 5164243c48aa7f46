// Stand-in for the engine's BoxCollider2D: a rectangle (offset and size in local space).
namespace UnityEngine
{
	public class BoxCollider2D : Collider2D
	{
		public Vector2 offset = Vector2.zero;
		public Vector2 size = Vector2.one;

		internal override bool ContainsLocal(Vector2 local)
		{
			Vector2 d = local - offset;
			return Mathf.Abs(d.x) <= size.x / 2f && Mathf.Abs(d.y) <= size.y / 2f;
		}

		internal override Vector2[][] LocalOutlines()
		{
			Vector2 h = size / 2f;
			return new Vector2[][]
			{
				new Vector2[]
				{
					offset + new Vector2(-h.x, -h.y), offset + new Vector2(h.x, -h.y),
					offset + new Vector2(h.x, h.y), offset + new Vector2(-h.x, h.y),
				},
			};
		}
	}
}
