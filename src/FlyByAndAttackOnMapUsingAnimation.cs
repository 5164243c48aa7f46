/// <summary>
/// Drives a map flyby with an Animator rather than scripted movement. Awake caches the pivot's
/// starting local rotation and hides the pivot, and SetObjectToMoveStartPosition picks a z tilt for
/// the chosen direction. MoveObjectAndSpawnParticles aims the pivot, starts the animation and
/// stretches its speed to timeToTravelOverMap before handing off to WaitForTargetAndFire. That
/// method polls the flying object's distance to the firing start position while the animation state
/// lasts; the event-driven subclass below instead fires when an animation event arrives.
/// </summary>
public class FlyByAndAttackOnMapUsingAnimation : FlyByAndAttackOnMap
{
    public UnityEngine.Animator anim;

    public UnityEngine.Transform objectToMoveCenterPivot;

    float zRotationForPivot;
    UnityEngine.Quaternion pivotStartLocalRotation;
    public float zRotationForLeftToRight = -45f;
    public float zRotationForRightToLeft = 15f;    

    protected override void Awake()
    {
        base.Awake();
        pivotStartLocalRotation = objectToMoveCenterPivot.localRotation;
        objectToMoveCenterPivot.gameObject.SetActive(false);
    }

    protected override void SetObjectToMoveStartPosition()
    {
        base.SetObjectToMoveStartPosition();

        // Orientations other than these two keep the tilt left from the previous run.
        switch(moveOrientation)
        {
            case MoveOrientation.LeftToRight:
                zRotationForPivot = zRotationForLeftToRight;
                break;
            case MoveOrientation.RightToLeft:
                zRotationForPivot = zRotationForRightToLeft;
                break;
        }
    }

    protected override System.Collections.IEnumerator MoveObjectAndSpawnParticles(System.Collections.Generic.List<UnityEngine.Vector3> positionsToFire)
    {
        if (anim == null)
        {
            Log.Warning("Unable to start flyby. Missing animator ...");
            yield break;
        }

        if (centerPositionToLookUpForTargets != null)
        {
            yield return null;
            objectToMoveCenterPivot.position = centerPositionToLookUpForTargets.position;
            if (use2DLookUp)
            {
                objectToMoveCenterPivot.localRotation = pivotStartLocalRotation;
                objectToMove.transform.LookAt2D(objectToMoveEndPosition);
            }
            else
            {
                objectToMoveCenterPivot.LookAt(((UnityEngine.Vector2)objectToMoveEndPosition).GetEntityPosition3D());
            }

            // The direction tilt is added after aiming so it stays relative to the look direction,
            // and the position offset is then applied in local space.
            var currentEulerAngles = objectToMoveCenterPivot.localEulerAngles;
            currentEulerAngles.z += zRotationForPivot;
            objectToMoveCenterPivot.localEulerAngles = currentEulerAngles;
            objectToMoveCenterPivot.localPosition += objectToMovePosOffSet;
            yield return null;
        }

        anim.speed = 1;

        objectToMoveCenterPivot.gameObject.SetActive(true);
        anim.SetTrigger("StartAnimation");
        yield return null;

        // Waits out any transition so the length read next belongs to the triggered state rather
        // than the one being left.
        while (anim.IsInTransition(0))
        {
            yield return null;
        }

        float currentDuration = anim.GetCurrentAnimatorStateInfo(0).length;
        Log.Debug("currentDuration = {0}", currentDuration);
        float expectedDuration = timeToTravelOverMap;
        // Example: a 2 second clip and a timeToTravelOverMap of 4 give a multiplier of 0.5, so the
        // clip plays at half speed and spans 4 seconds. When a MiniGameAnimatorTimeUpdater is
        // present, it takes the value as its default speed instead of the animator being set
        // directly.
        float multiplier = currentDuration * 1f / expectedDuration;

        var animatorTimeUpdater = anim.gameObject.GetComponent<MiniGameAnimatorTimeUpdater>();

        if (animatorTimeUpdater != null)
        {            
            animatorTimeUpdater.ChangeDefaultSpeed(multiplier);
        }
        else
        {
            anim.speed = multiplier;
        }

        yield return StartCoroutine(WaitForTargetAndFire(positionsToFire));
    }

    protected virtual System.Collections.IEnumerator WaitForTargetAndFire(System.Collections.Generic.List<UnityEngine.Vector3> positionsToFire)
    {
        var positionToStartFiring2D = firingStartPosition.GetPosition2D();
        int currentAnim = anim.GetCurrentAnimatorStateInfo(0).nameHash;
        // Firing can start only while the state captured here is still playing; if it changes
        // before the object comes within range, nothing fires. Squared distances avoid a square
        // root, e.g. an offset of 5 is compared against 25.
        while (anim.GetCurrentAnimatorStateInfo(0).nameHash == currentAnim)
        {
            float currentDistance = (positionToStartFiring2D - objectToMove.transform.position.GetPosition2D()).sqrMagnitude;
            Log.Debug("CurrentDistance: {0}", UnityEngine.Mathf.Sqrt(currentDistance));
            if (currentDistance < xOffSetToStartFiring * xOffSetToStartFiring)
            {
                StartCoroutine(StartFiringSequence(positionsToFire));
                break;
            }
            yield return null;
        }
    }
}

public class FlyByAndAttackOnMapUsingAnimationEvent : FlyByAndAttackOnMapUsingAnimation
{
    public AnimationEventListener listener;

    /// <summary>
    /// Returns at once. Firing begins whenever the listener's callback is invoked, so a missing
    /// listener means no firing.
    /// </summary>
    protected override System.Collections.IEnumerator WaitForTargetAndFire(System.Collections.Generic.List<UnityEngine.Vector3> positionsToFire)
    {
        if (listener != null)
        {
            listener.cb = () =>
            {
                StartCoroutine(StartFiringSequence(positionsToFire));
            };
        }
        else
        {
            Log.Error("AnimationEventListener is required. unable to start firing at target!");
        }
        yield break;
    }
}
