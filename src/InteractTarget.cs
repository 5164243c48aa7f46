/*
 * Describes where an interaction aims in 3D, with 2D helpers that project each 3D query through
 * VectorUtils.GetPosition2D. Subclasses supply the current position and the predicted position
 * after deltaTime, each for both the base point and the center.
 */
using UnityEngine;

public abstract class InteractTarget {

	public Vector2 GetPosition2D(){
		return VectorUtils.GetPosition2D(GetPosition());
	}

	public Vector2 GetCenterPosition2D(){
		return VectorUtils.GetPosition2D(GetCenterPosition());
	}

	public Vector2 GetEstimatedPosition2D(float deltaTime){
		return VectorUtils.GetPosition2D(GetEstimatedPosition(deltaTime));
	}

	public abstract Vector3 GetPosition();
	public abstract Vector3 GetCenterPosition();

	//For targets with velocity (MovableEntity)
	public abstract Vector3 GetEstimatedPosition(float deltaTime);
	public abstract Vector3 GetEstimatedCenterPosition(float deltaTime);
}
