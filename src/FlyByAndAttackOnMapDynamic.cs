/*
 * Moves the object from its computed start point to its end point over timeToTravelOverMap with a
 * configurable ease. Once it comes within xOffSetToStartFiring of the firing start point, it
 * starts the base firing sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween;
using ExtensionsUtils;

[RequireComponent(typeof(EnemyHitComponent))]
public class FlyByAndAttackOnMapDynamic : FlyByAndAttackOnMap {

	[Tooltip("Ease type for \"Object to Move\" movement")]
	public EaseType easeType;
		
	protected override IEnumerator MoveObjectAndSpawnParticles(List<Vector3> positionsToFire) {
		objectToMoveStartPosition = objectToMoveStartPosition.GetEntityPosition3D();
		objectToMoveEndPosition = objectToMoveEndPosition.GetEntityPosition3D();

		// The offset is added after depth adjustment, so it shifts both endpoints equally.
		objectToMoveStartPosition += objectToMovePosOffSet;
		objectToMoveEndPosition += objectToMovePosOffSet;

		objectToMove.transform.position = objectToMoveStartPosition;
		objectToMove.transform.LookAt(objectToMoveEndPosition);

		var tween = HOTween.To(objectToMove.transform, timeToTravelOverMap,new TweenParms().Prop("position", objectToMoveEndPosition).Ease(easeType));
		tween.Play();
		while (!tween.isComplete) {
			// Compares squared distances against the squared offset. Firing starts once and the
			// loop stops watching, while the tween keeps moving the object.
			float currentDistance = (firingStartPosition - objectToMove.transform.position).sqrMagnitude; 
			if (currentDistance < xOffSetToStartFiring * xOffSetToStartFiring) {
				StartCoroutine (StartFiringSequence (positionsToFire));
				break;
			}
			yield return null;
		}
	}
}
