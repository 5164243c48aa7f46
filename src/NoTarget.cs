/*
 * Target for interactions that need no position. Every query returns the origin, Vector2.zero
 * widened to a zero Vector3, whatever the deltaTime.
 */
using UnityEngine;

public class NoTarget : InteractTarget {

	public override Vector3 GetPosition(){
		return Vector2.zero;
	}
	
	public override Vector3 GetCenterPosition(){
		return Vector2.zero;
	}
	
	public override Vector3 GetEstimatedPosition(float deltaTime){
		return Vector2.zero;
	}
	
	public override Vector3 GetEstimatedCenterPosition(float deltaTime){
		return Vector2.zero;
	}

}
