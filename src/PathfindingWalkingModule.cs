/*
 * Moves an enemy along the node list held by a PathfinderWalkBehaviour instead of a spline. Each
 * frame it steps toward the first node by movement speed times game delta time. The list is
 * shared, so reached nodes are removed from the behaviour's own path, and the enemy idles once it
 * empties.
 */
using UnityEngine;
using System.Collections.Generic;

public class PathfindingWalkingModule :  SplineWalkingModule {


	private PathfinderWalkBehaviour pathfinderWalkBehaviour;
	public override float progressPercentage {
		get {
			return 1;
		}
	}

    public void SetPathfinderWalkBehaviour(PathfinderWalkBehaviour _pathfinderWalkBehaviour)
	{
		pathfinderWalkBehaviour = _pathfinderWalkBehaviour;
	}

	public override void Init(bool isFirstOfSubwave) {
        
	}

	public override void UpdateWalking (bool shouldUpdateRotation = true) {
		if(pathfinderWalkBehaviour == null) {
			return;
		}
			
		List<Vector2> currentPath = pathfinderWalkBehaviour.currentPath;

		if(currentPath == null) {
			return;
		}
		
		if(currentPath.Count == 0) {
			return;
		}

		Vector2 firstNode = currentPath[0];
		Vector2 direction = firstNode - target.position2D;
		float movementFactor = Singleton<MiniGameRealTime>.instance.deltaTime * target.movementSpeed;

		// Comparing squared lengths avoids a square root. If the node lies within this frame's
		// step (speed 100 and dt 0.02 give a 2-unit step), the enemy snaps onto it instead of
		// overshooting.
		if(direction.sqrMagnitude <= movementFactor * movementFactor) {
			target.position2D = firstNode;
			currentPath.RemoveAt(0);

			if(currentPath.Count == 0) {
                currentPath = null;

				target.PlayAnimation(BaseAssetController.AnimationId.idle, null, null, float.MaxValue, false);
			}
		}
		else {
			target.FaceTowards(firstNode);

			target.PlayAnimation(BaseAssetController.AnimationId.run, null, null, float.MaxValue, false);
			target.position2D = target.position2D + direction.normalized * movementFactor;
		}

	}

	public override Vector2 GetInitialPosition() {
		return Vector2.zero;
	}
}
