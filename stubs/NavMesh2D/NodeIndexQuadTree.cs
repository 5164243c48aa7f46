// Replacement for the 2D navigation mesh package's quadtree of node indices: finds the mesh's nodes near a point without looking at all of them.
using System.Collections.Generic;
using UnityEngine;

namespace PigeonCoopToolkit.Navmesh2D
{
	public class NodeIndexQuadTree
	{
		/// Most node indices a cell holds before it splits (while depth allows).
		private const int CellCapacity = 8;

		private readonly NavMesh2DBehaviour mesh;
		private Cell root;
		/// How far from each node the mesh reaches: the length of the node's longest link.
		private float[] reach;
		private float maxReach;

		internal NodeIndexQuadTree(NavMesh2DBehaviour mesh)
		{
			this.mesh = mesh;
		}

		internal bool generated { get { return root != null; } }

		/// Builds the tree over the mesh's current nodes, splitting cells down to maxDepth levels. The obstruction
		/// layer is taken as the mesh was made with it: walkability is already in the nodes and their links.
		public void GenerateQuadTree(LayerMask obstructionLayer, int maxDepth)
		{
			List<NavMesh2DNode> nodes = mesh.NavMesh2DNodes;
			Vector2 min = Vector2.zero;
			Vector2 max = Vector2.zero;
			for (int i = 0; i < nodes.Count; i++)
			{
				Vector2 p = nodes[i].position;
				if (i == 0)
				{
					min = p;
					max = p;
				}
				min = new Vector2(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y));
				max = new Vector2(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y));
			}
			root = new Cell(min, max);
			reach = new float[nodes.Count];
			maxReach = 0f;
			for (int i = 0; i < nodes.Count; i++)
			{
				root.Add(i, nodes, maxDepth);
				foreach (int n in nodes[i].neighbours)
				{
					reach[i] = Mathf.Max(reach[i], Vector2.Distance(nodes[i].position, nodes[n].position));
				}
				maxReach = Mathf.Max(maxReach, reach[i]);
			}
		}

		/// The index of the nearest node whose reach covers the point, or -1 when the point is off the mesh.
		internal int ClosestIndexTo(Vector2 point)
		{
			List<NavMesh2DNode> nodes = mesh.NavMesh2DNodes;
			List<int> near = new List<int>();
			root.Query(point - new Vector2(maxReach, maxReach), point + new Vector2(maxReach, maxReach), nodes, near);
			int closest = -1;
			float closestDistance = float.MaxValue;
			foreach (int i in near)
			{
				float distance = Vector2.Distance(point, nodes[i].position);
				if (distance <= reach[i] && (distance < closestDistance || distance == closestDistance && i < closest))
				{
					closest = i;
					closestDistance = distance;
				}
			}
			return closest;
		}

		private class Cell
		{
			private readonly Vector2 min;
			private readonly Vector2 max;
			private List<int> indices = new List<int>();
			private Cell[] children;

			public Cell(Vector2 min, Vector2 max)
			{
				this.min = min;
				this.max = max;
			}

			public void Add(int index, List<NavMesh2DNode> nodes, int depth)
			{
				if (children != null)
				{
					ChildFor(nodes[index].position).Add(index, nodes, depth - 1);
					return;
				}
				indices.Add(index);
				if (indices.Count > CellCapacity && depth > 0)
				{
					Vector2 mid = (min + max) * 0.5f;
					children = new Cell[]
					{
						new Cell(min, mid),
						new Cell(new Vector2(mid.x, min.y), new Vector2(max.x, mid.y)),
						new Cell(new Vector2(min.x, mid.y), new Vector2(mid.x, max.y)),
						new Cell(mid, max),
					};
					List<int> held = indices;
					indices = null;
					foreach (int i in held)
					{
						ChildFor(nodes[i].position).Add(i, nodes, depth - 1);
					}
				}
			}

			public void Query(Vector2 from, Vector2 to, List<NavMesh2DNode> nodes, List<int> result)
			{
				if (to.x < min.x || to.y < min.y || from.x > max.x || from.y > max.y)
				{
					return;
				}
				if (children != null)
				{
					foreach (Cell child in children)
					{
						child.Query(from, to, nodes, result);
					}
					return;
				}
				foreach (int i in indices)
				{
					Vector3 p = nodes[i].position;
					if (p.x >= from.x && p.x <= to.x && p.y >= from.y && p.y <= to.y)
					{
						result.Add(i);
					}
				}
			}

			private Cell ChildFor(Vector2 p)
			{
				Vector2 mid = (min + max) * 0.5f;
				int i = (p.x < mid.x ? 0 : 1) + (p.y < mid.y ? 0 : 2);
				return children[i];
			}
		}
	}
}
