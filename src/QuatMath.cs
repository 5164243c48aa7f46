/*
 * Builds rotations that keep a given forward axis and turn the local x axis toward a direction.
 */
using UnityEngine;

public static class QuatMath
{
	public static Quaternion RotateToVector(Vector3 direction, Vector3 forward)	
	{
		// The up axis is forward × direction, so the resulting right axis is direction projected
		// perpendicular to forward.
		return Quaternion.LookRotation(forward, Vector3.Cross(forward, direction));
	}

	public static Quaternion RotateToVector(Vector3 direction)
	{
		return RotateToVector(direction, Vector3.forward); 
	}
}
