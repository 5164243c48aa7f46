/*
 * Fires a ranged attack as a visible projectile and applies its effect only after the flight ends.
 * OnFireHandler plays the shot sound, stores fresh attack parameters, then starts OnFireCoroutine
 * on the MissionController. That coroutine predicts where the target will be and flies a bullet
 * there inside ThrowParticle. It then calls Execute on the interaction. The spawn point is shared
 * with the two estimate methods, and initTargetPosition from ExecuteCoroutine is the fallback aim
 * point when the target can no longer be interacted with.
 */
using System.Collections;
using UnityEngine;
using Holoville.HOTween;

public class RangeAttackAction : AttackAction {
    /// <summary>
    /// Seconds added to the projectile's flight time when predicting a moving target, so the aim
    /// leads it a little further than the flight alone needs.
    /// </summary>
    private const float ESTIMATION_DELAY = 0.3f;
    /// <summary>
    /// Captured at the start of ExecuteCoroutine and returned by both estimate methods when
    /// CanInteract rejects the target, so the shot still lands where the target first was.
    /// </summary>
    public Vector3 initTargetPosition;

    /// <summary>
    /// Cached spawn point; Vector3.zero means "not fetched yet", so a real spawn point at the
    /// origin is fetched again on every use.
    /// </summary>
    private Vector3 attackSpawnPoint;

    /// <summary>
    /// Predicts the target's centre when the bullet arrives. Example: spawn (0,0,0), target centre
    /// (6,8,0), bulletSpeed 20 gives a distance of 10 and a flight of 0.5, so the centre is
    /// predicted 0.8 seconds ahead. Non-character targets are returned as they are now, with no
    /// prediction.
    /// </summary>
    protected Vector3 EstimatedCenterPosition(InteractTarget target) {
		if (!CanInteract(target)) {
            return initTargetPosition;
        }
        var targetCharacter = target as CharacterTarget;
		if (targetCharacter == null) {
			return target.GetCenterPosition();
		}
        
        if (attackSpawnPoint == Vector3.zero) attackSpawnPoint = executioner.assetController.GetRangeAttackSpawnPoint();
        var shortenTrajectory = attackSpawnPoint;
        var endPos = target.GetCenterPosition();
        var time = (endPos - shortenTrajectory).magnitude/bulletSpeed;
		return targetCharacter.GetEstimatedCenterPosition(time + ESTIMATION_DELAY);
	}

    /// <summary>
    /// Same prediction as EstimatedCenterPosition but returns the floor position, which
    /// ThrowParticle uses only to turn the shooter.
    /// </summary>
    protected Vector3 EstimatedFloorPosition(InteractTarget target) {
		if (!CanInteract(target)) {
            return initTargetPosition;
        }

        CharacterTarget targetCharacter = target as CharacterTarget;
		if (targetCharacter == null) {
			return target.GetPosition();
		}
		
        if (attackSpawnPoint == Vector3.zero) attackSpawnPoint = executioner.assetController.GetRangeAttackSpawnPoint();
        Vector3 shortenTrajectory = attackSpawnPoint;
        // The flight time uses the centre point, not the floor, so both estimates look the same
        // time ahead.
        Vector3 endPos = target.GetCenterPosition();
        float time = (endPos - shortenTrajectory).magnitude/bulletSpeed;
		return targetCharacter.GetEstimatedPosition(time + ESTIMATION_DELAY);
	}

    public override IEnumerator ExecuteCoroutine (InteractTarget target, InteractExecution interactExecution) {
        // Stored before the base coroutine runs, so the fallback point exists before any fire
        // event can read it.
        initTargetPosition = target.GetCenterPosition();
        yield return StartCoroutine(base.ExecuteCoroutine(target, interactExecution));
    }

    protected override void OnFireHandler (InteractTarget target, InteractExecution interactExecution)
    {
        interactExecution.PlayOnFireSound (executioner);

        var attackIE = interactExecution as AttackInteractExecution;
        if  (attackIE != null) {
            // Attack parameters are computed at fire time, not when the action began, and ride on
            // the execution until Execute applies them.
            attackIE.attackParams = executioner.CalculateAttackParams();
        }
        // Run on MissionController rather than on this component, so the flight and the hit are
        // not tied to this object's own coroutines.
        MissionController.instance.StartCoroutine (OnFireCoroutine (target, interactExecution));
    }

    protected virtual IEnumerator OnFireCoroutine (InteractTarget target, InteractExecution interactExecution) {
        // Refreshed on every shot so both estimates and the bullet start from where the shooter is
        // now.
        attackSpawnPoint = executioner.assetController.GetRangeAttackSpawnPoint();
        var targetPos = EstimatedCenterPosition (target);
        var targetFloorPos = EstimatedFloorPosition(target);
		yield return MissionController.instance.StartCoroutine(ThrowParticle(targetPos, targetFloorPos));
        // Runs after ThrowParticle finishes, including its early exits, so the interaction is
        // still applied when no projectile was shown.
        interactExecution.Execute(target, executioner);
    }

    private IEnumerator ThrowParticle(Vector3 targetPosition, Vector3 targetFloorPosition) {
        if (VectorUtils.IsNaN (targetPosition)) {
            if (executioner != null) {
                Log.Warning (executioner, "Unable to throw particle to target: {0}, from entity: {1}, because targetPosition is NaN", executioner.targetCharacter.gameObject.PathName(), executioner.gameObject.PathName());
            } else {
                Log.Warning (this, "Unable to throw particle from GameObject: {0} because targetPosition is NaN. Also, executioner is null", gameObject.PathName());
            }
            yield break;
        }
        // The shooter turns toward the predicted floor point, while the bullet flies to the
        // predicted centre.
        executioner.FaceTowards(targetFloorPosition);
        if(executioner.characterParticles.bulletProjectile == null) {
            EnemyEntity enemy = executioner as EnemyEntity;
            if(enemy != null) {
                Log.Error("Enemy {0} is ranged, but it doesn't have a bullet projectile", enemy.enemyDM==null?"null enemy entity":enemy.enemyDM.id);
            }
            HeroEntity hero = executioner as HeroEntity;
            if(hero != null) {
                Log.Error("Hero {0} is ranged, but it doesn't have a bullet projectile", hero.heroDM==null?"null hero dm":hero.heroDM.id);
            }
            yield break;
        }
        // Loaded inactive under the shared particles container and turned on only after it has
        // been placed.
        var bulletAsyncResult = AssetFactory.instance.LoadAsset(new AssetFactory.AssetFactoryParams {
            prefabGameObject = executioner.characterParticles.bulletProjectile,
            activeState = AssetFactory.AssetFactoryParams.ActiveState.Innactive,
            parent = MissionController.instance.particlesContainer,
            timeForSelfDestruct = -1,
        });
        yield return MissionController.instance.StartCoroutine(bulletAsyncResult.WaitForCompletition());
        GameObject bulletParticle = bulletAsyncResult.value.gameObject;

        bulletParticle.transform.position = attackSpawnPoint;
        bulletAsyncResult.value.Prefab.SetActive(true);

        GameObject flashParticle = null;
        if (executioner.characterParticles.bulletShotFlash != null) {
            var flashParticleAsyncResult = AssetFactory.instance.LoadAsset(new AssetFactory.AssetFactoryParams {
                prefabGameObject = executioner.characterParticles.bulletShotFlash,
                activeState = AssetFactory.AssetFactoryParams.ActiveState.Innactive,
                parent = MissionController.instance.particlesContainer,
            });
            yield return MissionController.instance.StartCoroutine(flashParticleAsyncResult.WaitForCompletition());

            flashParticle = flashParticleAsyncResult.value.gameObject;
            flashParticle.transform.position = bulletParticle.transform.position;
            flashParticleAsyncResult.value.Prefab.SetActive(true);
        }
        
        // Heading in the x-y plane in degrees, applied as a z rotation. Example: a target 3 right
        // and 3 up of the bullet gives 45.
        float angle = Mathf.Atan2(targetPosition.y- bulletParticle.transform.position.y, targetPosition.x- bulletParticle.transform.position.x) * Mathf.Rad2Deg;
        if (float.IsNaN (angle)) {
            Log.Warning ("ThrowParticle: angle is NAN!!");
        } else {
            bulletParticle.transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));
        }
        // Only a flash without a particle system is turned to match the bullet.
        if (flashParticle != null && flashParticle.particleSystem == null) 
            flashParticle.transform.rotation = bulletParticle.transform.rotation;
		
        // Flight time matches the speed the estimates assumed: distance divided by bulletSpeed.
        var totalTime = (bulletParticle.transform.position - targetPosition).magnitude/bulletSpeed;
        var tweener = HOTween.To (bulletParticle.transform, totalTime
            , new TweenParms().Prop("position",targetPosition)
                .Ease(EaseType.Linear)
                );
        // The tween is paused and stepped by hand below with MiniGameRealTime's deltaTime, so the
        // flight follows that clock rather than Unity's frame time.
        tweener.Pause ();

		while (!tweener.isComplete) {
            tweener.Update(MiniGameRealTime.instance.deltaTime, true);
			yield return null;
		}

        // The hit flash is optional and is loaded only after the bullet has arrived.
        if (executioner != null && executioner.characterParticles != null && executioner.characterParticles.bulletHitFlash) {
            var hitParticlesAsyncResult = AssetFactory.instance.LoadAsset(new AssetFactory.AssetFactoryParams {
                prefabGameObject = executioner.characterParticles.bulletHitFlash,
                activeState = AssetFactory.AssetFactoryParams.ActiveState.Innactive,
                parent = MissionController.instance.particlesContainer,
            });
            yield return MissionController.instance.StartCoroutine(hitParticlesAsyncResult.WaitForCompletition());
            GameObject hitParticles = hitParticlesAsyncResult.value.gameObject;
			if (hitParticles.particleSystem == null) {
				// The hit effect is set 50 units toward negative z from the target point; an
				// effect with a particle system moves that system's transform and keeps its
				// rotation.
				hitParticles.transform.position = targetPosition - Vector3.forward*50;
                hitParticles.transform.rotation = bulletParticle.transform.rotation;
			} else {
				hitParticles.particleSystem.transform.position = targetPosition - Vector3.forward*50;
			}

            hitParticlesAsyncResult.value.Prefab.SetActive(true);
		}

        // The bullet is removed once the hit effect has been started.
        Object.Destroy(bulletParticle);
    }
}
