// Replacement for the 2D navigation mesh package's generation settings, of which the game reads the obstruction layer.
using System;
using UnityEngine;

namespace PigeonCoopToolkit.Navmesh2D
{
	[Serializable]
	public class NavMesh2DGenerationInformation
	{
		/// Layers of the colliders that blocked walking when the mesh was made.
		public LayerMask ObstructionColliderLayer;
	}
}
