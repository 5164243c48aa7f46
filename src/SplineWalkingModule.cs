/*
 * Advances an enemy along a spline by accumulated distance, shifted sideways from the centre line
 * by a per-enemy offset. Init must run first, since GetInitialPosition and UpdateWalking both use
 * the iterator it creates. GetInitialPosition also seeds the normal and last position that
 * UpdateWalking builds on.
 */
using UnityEngine;

public class SplineWalkingModule : MonoBehaviour {

	public const float PATH_WIDTH = 70;

	public UniSplineComponent path;
	public float traveledDistance = 0;
	[System.NonSerialized]
	public EnemyEntity target;
	private float offsetDistance;
	private Vector3 normal;
	private BaseSpline.SplineIterator iterator;
	private Vector3 lastIteratorPosition;

	public virtual float progressPercentage {
		get {
			return traveledDistance/path.Spline.Length;
		}
	}

	public virtual void Init(bool isFirstOfSubwave) {
		iterator = path.Spline.GetIterator();
		iterator.SetTransform (path.transform);
		traveledDistance = 0;

		// The first enemy of a subwave walks the centre line. Others get a random offset:
		// Random.value 0.75 gives 35*(1.5-1) = 17.5.
		offsetDistance = isFirstOfSubwave ? 0 : PATH_WIDTH/2*(2*Random.value - 1); // between (-PATH_WIDTH/2, PATH_WIDTH/2) 
	}
		
	public virtual void UpdateWalking(bool shouldUpdateRotation = true) {
        if (target.movementSpeed == 0 || Singleton<MiniGameRealTime>.instance.timeScale == 0f) {
			return;
		}

		traveledDistance += target.movementSpeed*Singleton<MiniGameRealTime>.instance.deltaTime;
		iterator.SetOffset(traveledDistance);
		// Reaching the spline end stops movement. Only escape missions count it as the enemy
		// escaping.
		if(iterator.GetOffsetPercent() >= 1) {
			if(DisposableSingleton<MiniGameManager>.instance.missionDM.missionType == MissionType.ESCAPE) {
				target.Escape();
			}

			return;
		}

		Vector3 iteratorPosition = iterator.GetPosition();
		Vector3 direction = iteratorPosition - lastIteratorPosition;
        // When the position has not changed, the previous normal is kept, so a zero vector is
        // never normalized.
        if(lastIteratorPosition != iteratorPosition) {
			Vector3 tangent = new Vector3(direction.y, -direction.x, 0);
			normal = tangent.normalized;
		}
		lastIteratorPosition = iteratorPosition;
		target.position2D = (iteratorPosition + normal*offsetDistance);

		if(shouldUpdateRotation) {
			target.FaceTowards(direction + new Vector3(target.position2D.x, target.position2D.y));
		}
	}

	public virtual Vector2 GetInitialPosition() {
		iterator.SetOffset(0);
		Vector3 tangent = iterator.GetTangent();
		Vector3 direction = new Vector3(tangent.y, -tangent.x, 0);
		normal = direction.normalized;

		lastIteratorPosition = iterator.GetPosition();

		return (iterator.GetPosition() + normal*offsetDistance);
    }
}
