// Stand-in for the engine's Mesh: keeps its vertices, UVs and triangles, with bounds from the vertices.
namespace UnityEngine
{
	public class Mesh : Object
	{
		private Vector3[] meshVertices = new Vector3[0];

		public Vector2[] uv = new Vector2[0];
		public int[] triangles = new int[0];

		public Vector3[] vertices
		{
			get { return (Vector3[])meshVertices.Clone(); }
			set { meshVertices = (Vector3[])value.Clone(); }
		}

		/// The local box around the vertices.
		public Bounds bounds
		{
			get
			{
				if (meshVertices.Length == 0)
				{
					return new Bounds(Vector3.zero, Vector3.zero);
				}
				Vector3 lo = meshVertices[0];
				Vector3 hi = meshVertices[0];
				foreach (Vector3 v in meshVertices)
				{
					lo = new Vector3(Mathf.Min(lo.x, v.x), Mathf.Min(lo.y, v.y), Mathf.Min(lo.z, v.z));
					hi = new Vector3(Mathf.Max(hi.x, v.x), Mathf.Max(hi.y, v.y), Mathf.Max(hi.z, v.z));
				}
				return new Bounds((lo + hi) / 2f, hi - lo);
			}
		}

		public void Clear()
		{
			meshVertices = new Vector3[0];
			uv = new Vector2[0];
			triangles = new int[0];
		}
	}
}
