/*
 * Targets a character entity and forwards every position query to it. The plain position is built
 * from the entity's 2D position through VectorUtils, while center and estimated positions come
 * from the entity's own 3D methods. target must be set before any query.
 */
using UnityEngine;

public class CharacterTarget : InteractTarget {

	public CharacterEntity target;

	public override Vector3 GetPosition(){
		return VectorUtils.GetEntityPosition3D(target.position2D);
	}
	
	public override Vector3 GetCenterPosition(){
		return target.GetCenterPosition3D();
	}

	public override Vector3 GetEstimatedPosition(float deltaTime){
		return target.GetEstimatedPosition3D(deltaTime);
	}

	public override Vector3 GetEstimatedCenterPosition(float deltaTime){
		return target.GetEstimatedCenterPosition3D(deltaTime);
	}
}
