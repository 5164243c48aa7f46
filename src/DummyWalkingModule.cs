/*
 * Walks an enemy straight toward a target set through SetTargetPos, with no spline. Progress
 * always reads as complete.
 */
using UnityEngine;

public class DummyWalkingModule :  SplineWalkingModule {

	private Vector2 targetPos;
	public override float progressPercentage {
		get {
			return 1;
		}
	}

	public void SetTargetPos(Vector2 _targetPos)
	{
		targetPos = _targetPos;
	}

	public override void Init(bool isFirstOfSubwave)
	{
	}

	public override void UpdateWalking (bool shouldUpdateRotation = true)
	{
		// Vector2.zero means no target yet, so a target exactly at the origin is never walked to.
		if(targetPos == Vector2.zero)  return;
		target.UpdateWalkStraightToPosition(targetPos);
	}

	public override Vector2 GetInitialPosition()
	{
		return Vector2.zero;
	}
}
