/*
 * Drives a vehicle's 3D asset through a single animator. Facing turns the animator's transform
 * about its local y axis, using the same stretched-angle formula as the turret. Each new animation
 * id fires a trigger with the id's own name, with no waiting and no callbacks. Repeating the
 * current id does nothing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Vehicle3DAssetController : BaseAssetController
{    
    private Animator animator;

    protected override void Awake()
    {
        base.Awake();
        animator = GetComponentInChildren<Animator>();        
    }

	public override void FaceTowards(Vector2 targetPosition, Vector2 position2D)
    {
        Vector2 direction = (targetPosition - position2D).normalized;
        lastFacedDirection = direction;
        float angle3D = Mathf.Atan2(direction.y / Mathf.Sin(MathbEx.piOver4), direction.x);
        animator.transform.localRotation = Quaternion.Euler(0, -angle3D * Mathf.Rad2Deg, 0);
    }

	public override void PlayAnimation(AnimationId animationId, System.Action<bool> animationFinishedCb, SWAnimationEvent eventInfo, 
        float maxDuration, bool forceAnimation)
	{
		// The flag is only logged and has no other effect.
		if (forceAnimation)
		{
            Log.Error("forceAnimation not suported... " + this.gameObject.PathName());
		}

        if (currentAnimationId == animationId)
        {
            return;
        }        

        currentAnimationId = animationId;
        animator.SetTrigger(animationId.ToString());		
	}

	public override Vector3 GetRangeAttackSpawnPoint()
	{
		return transform.position;
	}

	public override IEnumerator FaceTowardsCoroutine(Vector2 targetPosition2D, Vector2 position2D)
	{
        // Turns instantly, then waits one frame.
        FaceTowards(targetPosition2D, position2D);

		// wait one more frame so everything can sync up
		yield return null;
	}
}
