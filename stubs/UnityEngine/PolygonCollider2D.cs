// Stand-in for the engine's PolygonCollider2D: one or more closed paths of local points.
using System.Collections.Generic;

namespace UnityEngine
{
	public class PolygonCollider2D : Collider2D
	{
		private List<Vector2[]> paths = new List<Vector2[]>();

		public int pathCount
		{
			get { return paths.Count; }
			private set
			{
				while (paths.Count < value)
				{
					paths.Add(new Vector2[0]);
				}
				if (paths.Count > value)
				{
					paths.RemoveRange(value, paths.Count - value);
				}
			}
		}

		public void SetPath(int index, Vector2[] points)
		{
			if (index >= paths.Count)
			{
				pathCount = index + 1;
			}
			paths[index] = (Vector2[])points.Clone();
		}

		/// Even-odd rule over all paths, so an inner path makes a hole.
		internal override bool ContainsLocal(Vector2 p)
		{
			bool inside = false;
			foreach (Vector2[] path in paths)
			{
				for (int i = 0, j = path.Length - 1; i < path.Length; j = i++)
				{
					Vector2 a = path[i];
					Vector2 b = path[j];
					if ((a.y > p.y) != (b.y > p.y) && p.x < (b.x - a.x) * (p.y - a.y) / (b.y - a.y) + a.x)
					{
						inside = !inside;
					}
				}
			}
			return inside;
		}

		internal override Vector2[][] LocalOutlines()
		{
			return paths.ToArray();
		}
	}
}
