/*
 * Targets a fixed 2D point. All four queries return the same VectorUtils.GetEntityPosition3D of
 * it, so base and center coincide and estimates ignore deltaTime.
 */
using UnityEngine;

public class PositionTarget : InteractTarget {
	public Vector2 target;
	
	public override Vector3 GetPosition(){
		return VectorUtils.GetEntityPosition3D(target);
	}

	public override Vector3 GetCenterPosition(){
		return VectorUtils.GetEntityPosition3D(target);
	}

	public override Vector3 GetEstimatedPosition(float deltaTime){
		return VectorUtils.GetEntityPosition3D(target);
	}

	public override Vector3 GetEstimatedCenterPosition(float deltaTime){
		return VectorUtils.GetEntityPosition3D(target);
	}
}
