// Replacement for the 2D navigation mesh package's node: a walkable point of the mesh and the nodes it leads to.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PigeonCoopToolkit.Navmesh2D
{
	[Serializable]
	public class NavMesh2DNode
	{
		public Vector3 position;

		/// Indices, in the mesh's node list, of the nodes reachable in a straight line from this one.
		public List<int> neighbours = new List<int>();
	}
}
