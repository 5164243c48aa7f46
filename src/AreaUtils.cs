/*
 * Spatial queries over the EntityFactory's characters and over plain position lists. Circles are
 * tested with squared distances, and triangles with barycentric weights in PointInTri.
 */
using UnityEngine;
using System.Collections.Generic;

public class AreaUtils
{
	public AreaUtils ()
	{
	}

	public static List<Entity> GetEntitiesInCircle(Vector2 center, float radius) {
		// Comparing squared distances avoids a square root for each character, and the <= test
		// counts a point exactly on the rim as inside.
		float sqrRadius = radius * radius;

		List<Entity> entities = new List<Entity>();

		// With no factory or no character list yet, the result is an empty list, not null.
		if (DisposableSingleton<EntityFactory>.instance == null ||
		    DisposableSingleton<EntityFactory>.instance.characters == null) 
		{
			return entities;
		}
		foreach (CharacterEntity character in DisposableSingleton<EntityFactory>.instance.characters) {
			if(character == null || character.transform == null) continue;
			if((character.position2D - center).sqrMagnitude <= sqrRadius) {
				entities.Add(character);
			}
		}
		return entities;
	}

	public static List<Vector3> GetPositionsInCircle(List<Vector3> positions, Vector3 center, float radius, bool force2D = true) {
		List<Vector3> objects = new List<Vector3>();
		
		if(force2D) {
			center =  VectorUtils.GetPosition2D(center);
		}
		
		for(int posIdx = 0, count = positions.Count; posIdx < count; posIdx++)
		{
			if(force2D) {
				// With force2D the caller's list entries are overwritten by their 2D form, and
				// that flattened value is what gets added to the result.
				positions[posIdx] =  VectorUtils.GetPosition2D(positions[posIdx]);
			}
			if((positions[posIdx] - center).sqrMagnitude <= radius * radius) {
				objects.Add(positions[posIdx]);
			}
		}
		return objects;
	}

	/// <summary>
	/// Computes barycentric weights u and v of p relative to corner c. The point is inside when
	/// both are positive and their sum is below one, so points on an edge are excluded. Example
	/// with c=(0,0), a=(1,0), b=(0,1), p=(0.25,0.25): the cross dots are 0 and invDenom is 1, so
	/// u=v=0.25, the sum is 0.5, and the result is true.
	/// </summary>
	private static bool PointInTri(Vector2 a, Vector2 b, Vector2 c, Vector2 p) {
		#region eqsMagic

		var ac = b - c;
		var ab = a - c;
		var ap = p - c;
		
		float dotCC = Vector2.Dot(ac,ac);
		float dotCB = Vector2.Dot(ac,ab);
		float dotCP = Vector2.Dot(ac,ap);
		
		float dotBB = Vector2.Dot(ab,ab);
		float dotBP = Vector2.Dot(ab,ap);
		
		float invDenom = 1/(dotCC * dotBB - dotCB * dotCB);
		
		float u = (dotBB * dotCP - dotCB * dotBP) * invDenom;
		float v = (dotCC * dotBP - dotCB * dotCP) * invDenom;
		
		return (u > 0 && v > 0 && u + v < 1);
		#endregion
	}

	public static List<Entity> GetEntitiesInTriangle(Vector2 a, Vector2 b, Vector2 c) {
		var entities = new List<Entity>();

		foreach(var character in DisposableSingleton<EntityFactory>.instance.characters) {
			if(PointInTri(a, b, c, character.position2D)) {
				entities.Add(character);
			}
		}
		return entities;
	}
}
