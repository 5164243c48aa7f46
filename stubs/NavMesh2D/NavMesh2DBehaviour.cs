// Replacement for the 2D navigation mesh package's mesh component: its nodes and their links, the node nearest a point, and shortest paths over the links (A*).
using System.Collections.Generic;
using UnityEngine;

namespace PigeonCoopToolkit.Navmesh2D
{
	public class NavMesh2DBehaviour : MonoBehaviour
	{
		/// Depth of the quadtree built when a query comes before any GenerateQuadTree call.
		private const int DefaultTreeDepth = 6;

		/// The mesh's nodes, in map (x, y) coordinates, as the scene sets them.
		public List<NavMesh2DNode> NavMesh2DNodes = new List<NavMesh2DNode>();

		public NavMesh2DGenerationInformation GenerationInformation = new NavMesh2DGenerationInformation();

		private NodeIndexQuadTree quadTree;

		public NodeIndexQuadTree NodeNodeIndexQuadTree
		{
			get
			{
				if (quadTree == null)
				{
					quadTree = new NodeIndexQuadTree(this);
				}
				return quadTree;
			}
		}

		/// The nearest node whose longest link reaches the point; null when the point is off the mesh.
		public NavMesh2DNode ClosestNodeTo(Vector2 position)
		{
			int index = ClosestIndexTo(position);
			return index >= 0 ? NavMesh2DNodes[index] : null;
		}

		/// The positions of the nodes along the shortest path over the links, from the node nearest the start to the
		/// node nearest the end, then the end point itself, smoothed at its ends: the mover heads straight for the
		/// second node (not back to the node of its own cell) and from the last but one straight to the end point.
		/// Empty when either point is off the mesh or no links join them.
		internal List<Vector2> GetSmoothedPath(Vector2 from, Vector2 to)
		{
			List<Vector2> path = new List<Vector2>();
			int start = ClosestIndexTo(from);
			int goal = ClosestIndexTo(to);
			if (start < 0 || goal < 0)
			{
				return path;
			}
			List<int> nodePath = FindPath(start, goal);
			if (nodePath == null)
			{
				return path;
			}
			if (nodePath.Count >= 2)
			{
				nodePath.RemoveAt(0);
			}
			if (nodePath.Count >= 2)
			{
				nodePath.RemoveAt(nodePath.Count - 1);
			}
			foreach (int i in nodePath)
			{
				path.Add(NavMesh2DNodes[i].position);
			}
			if (path[path.Count - 1] != to)
			{
				path.Add(to);
			}
			return path;
		}

		private int ClosestIndexTo(Vector2 position)
		{
			if (!NodeNodeIndexQuadTree.generated)
			{
				NodeNodeIndexQuadTree.GenerateQuadTree(GenerationInformation.ObstructionColliderLayer, DefaultTreeDepth);
			}
			return NodeNodeIndexQuadTree.ClosestIndexTo(position);
		}

		/// A* over the links, with the straight distance to the goal as the estimate. Null when the goal can't be reached.
		private List<int> FindPath(int start, int goal)
		{
			int count = NavMesh2DNodes.Count;
			float[] cost = new float[count];
			int[] cameFrom = new int[count];
			bool[] closed = new bool[count];
			for (int i = 0; i < count; i++)
			{
				cost[i] = float.MaxValue;
				cameFrom[i] = -1;
			}
			PriorityQueue<int, float> open = new PriorityQueue<int, float>();
			cost[start] = 0f;
			open.Enqueue(start, Estimate(start, goal));
			while (open.Count > 0)
			{
				int current = open.Dequeue();
				if (current == goal)
				{
					List<int> path = new List<int>();
					for (int i = goal; i != -1; i = cameFrom[i])
					{
						path.Add(i);
					}
					path.Reverse();
					return path;
				}
				if (closed[current])
				{
					continue;
				}
				closed[current] = true;
				foreach (int next in NavMesh2DNodes[current].neighbours)
				{
					if (closed[next])
					{
						continue;
					}
					float nextCost = cost[current] + Vector2.Distance(NavMesh2DNodes[current].position, NavMesh2DNodes[next].position);
					if (nextCost < cost[next])
					{
						cost[next] = nextCost;
						cameFrom[next] = current;
						open.Enqueue(next, nextCost + Estimate(next, goal));
					}
				}
			}
			return null;
		}

		private float Estimate(int node, int goal)
		{
			return Vector2.Distance(NavMesh2DNodes[node].position, NavMesh2DNodes[goal].position);
		}
	}
}
