// Replacement for the 2D navigation mesh package's NavMesh2D entry point: the active mesh and paths over it.
using System.Collections.Generic;
using PigeonCoopToolkit.Navmesh2D;
using UnityEngine;

public static class NavMesh2D
{
	private static NavMesh2DBehaviour current;

	/// Makes the mesh the one that queries use.
	public static void SetNewNavMeshInstance(NavMesh2DBehaviour navMesh)
	{
		current = navMesh;
	}

	/// The mesh set last, or else the first active one in the scene; null when there is none.
	public static NavMesh2DBehaviour GetNavMeshObject()
	{
		if (current == null)
		{
			current = Object.FindObjectOfType(typeof(NavMesh2DBehaviour)) as NavMesh2DBehaviour;
		}
		return current;
	}

	public static bool SceneHasNavmesh()
	{
		return GetNavMeshObject() != null;
	}

	/// Waypoints from one point to another over the active mesh (see NavMesh2DBehaviour); empty when there is no path.
	public static List<Vector2> GetSmoothedPath(Vector2 from, Vector2 to)
	{
		NavMesh2DBehaviour navMesh = GetNavMeshObject();
		if (navMesh == null)
		{
			return new List<Vector2>();
		}
		return navMesh.GetSmoothedPath(from, to);
	}
}
