/*
 * Animates an enemy headquarters' shield. Start fires the "shield_ini" trigger, or logs a warning
 * when no Animator is found. Of the requested ids, onDamaged and shieldDisabled have an effect; no
 * callback is ever called. Facing does nothing, and the range attack spawn point is the world
 * origin.
 */
using UnityEngine;
using System;
using System.Collections;


public class EnemyHQAssetController : BaseAssetController {

    public ParticleSystem shieldParticles;
    
    private Animator animator;
    
    protected override void Awake()
    {
        base.Awake();
        
        animator = GetComponentInChildren<Animator>();
    }
    
    void Start()
    {
        var animationIdName = "shield_ini";
        if(animator != null)
        {
            animator.SetTrigger(animationIdName);
        }
        else
        {
            Log.Warning("Current EnemyHQ {0} doesn't have an attached animator. Unable to set animator trigger {1}", gameObject.name, animationIdName);
        }
    }
    
    public override void PlayAnimation(AnimationId animationId, Action<bool> animationFinishedCb, SWAnimationEvent eventInfo, float maxDuration, bool forceAnimation)
    {
		if(forceAnimation)
		{
			Log.Error("forceAnimation not suported... " + gameObject.PathName());
		}

        if(animationId == AnimationId.onDamaged)
        {
            // Turns shield emission off, waits 0.4 seconds of minigame time, then turns it back
            // on.
            StartCoroutine(PlayAnimationOnDamagedCoroutine());
        }
        else if(animationId == AnimationId.shieldDisabled)
        {
            animator.SetTrigger("shield_end");
        }
    }

    private IEnumerator PlayAnimationOnDamagedCoroutine()
    {
        shieldParticles.enableEmission = false;

        yield return StartCoroutine( MiniGameRealTime.instance.Wait(0.4f) );

        shieldParticles.enableEmission = true;
    }

    public override void FaceTowards(Vector2 targetPosition, Vector2 position2D)
    {
        return;
    }

    public override IEnumerator FaceTowardsCoroutine(Vector2 targetPosition2D, Vector2 position2D)
    {
        yield return null;
    }

    public override Vector3 GetRangeAttackSpawnPoint()
    {
        return Vector3.zero;
    }
}
