/*
 * Fires a ranged attack as a ray that grows from the shooter toward the target, instead of a
 * moving bullet. OnFireCoroutine aims at the predicted centre from the inherited estimate and runs
 * this class's ThrowParticle, then calls Execute. ThrowParticle places the projectile at the spawn
 * point and turns it toward the target. Over distance divided by bulletSpeed it tweens the
 * projectile's x scale until it spans the 2D distance. The scale comes from a configured
 * projectile size or from the mesh's bounds, and the ray and flash are destroyed at the end.
 */
using System.Collections;
using UnityEngine;
using Holoville.HOTween;
public class RayAttackAction : RangeAttackAction {
	
	/// <summary>
	/// Unlike the base class, no floor estimate is made; the shooter faces the predicted centre.
	/// </summary>
	protected override IEnumerator OnFireCoroutine (InteractTarget target, InteractExecution interactExecution) {
        var targetPos = EstimatedCenterPosition(target);
		yield return MissionController.instance.StartCoroutine(ThrowParticle(targetPos));
        interactExecution.Execute(target, executioner);
	}

    /// <summary>
    /// Looks for a MeshFilter in the children first, then on the object itself, and returns null
    /// when neither has one.
    /// </summary>
    private MeshFilter GetValidMeshFilter(GameObject gameObject) {
        MeshFilter meshFilter = gameObject.GetComponentInChildren<MeshFilter>();

        if(meshFilter==null) {
            meshFilter = gameObject.GetComponent<MeshFilter>();
        }

        if(meshFilter==null) {
            Log.Warning("Unable to perform get scale if objectToScale doesn't have a valid MeshFilter component. Returning 0");
        }

        return meshFilter;
    }

    /// <summary>
    /// Uses the mesh's local bounds width on x and the object's current x scale. A missing filter,
    /// missing mesh or zero width all return 0.
    /// </summary>
    private float GetRequiredScaleToCoverDistance(MeshFilter meshFilter, float distanceToCover) {
        if(meshFilter == null) {
            Log.Warning("Unable to perform get scale if objectToScale doesn't have a valid MeshFilter component. Returning 0");
            return 0;
        }

        if(meshFilter.mesh == null) {
            Log.Warning("Unable to perform scale if objectToScale doesn't have a valid mesh. Returning 0");
            return 0;
        }

        Bounds meshBounds = meshFilter.mesh.bounds;
        var meshBoundsSize = meshBounds.size;
		float objectSize = meshBoundsSize.x;

        if(System.Math.Abs(objectSize) < float.Epsilon) {
            Log.Warning("Unable to perform scale. current mesh size is 0. Entity: {0}", meshFilter.gameObject.name);
            return 0;
        }

        float objectScale = meshFilter.gameObject.transform.localScale.x;

        return GetRequiredScaleToCoverDistance(objectSize, objectScale, distanceToCover);
    }

    /// <summary>
    /// Example: width 2, scale 1, distance 10 gives 10 / (2 * 1) = 5.
    /// </summary>
    private float GetRequiredScaleToCoverDistance(float objectSize, float objectScale, float distanceToCover) {
        return distanceToCover/(objectSize*objectScale);
    }

    private IEnumerator ThrowParticle(Vector3 targetPosition) {
        // The shooter turns toward the target before the projectile loads.
        executioner.FaceTowards(targetPosition);

        GameObject bulletParticle;
        if(executioner.characterParticles.bulletProjectile == null) {
            Log.Error("Entity {0} is trying to use a Ray Attack but doesn't have bullet projectile", gameObject.name);
			bulletParticle = null;
			// Leaving here still lets OnFireCoroutine call Execute, so the hit lands without a
			// ray.
			yield break;
        } else {
			var bulletAsyncResult = AssetFactory.instance.LoadAsset(new AssetFactory.AssetFactoryParams {
				prefabGameObject = executioner.characterParticles.bulletProjectile,
				activeState = AssetFactory.AssetFactoryParams.ActiveState.Innactive,
				parent = MissionController.instance.particlesContainer,
                timeForSelfDestruct = -1,
            });
			yield return MissionController.instance.StartCoroutine(bulletAsyncResult.WaitForCompletition());

			bulletParticle = bulletAsyncResult.value.gameObject;
			// Read from the executioner on every shot; unlike the base class, this path does not
			// use the cached attackSpawnPoint.
			bulletParticle.transform.position = executioner.GetRangeAttackSpawnPoint();
			bulletAsyncResult.value.Prefab.SetActive(true);
		}

		GameObject flashParticle = null;
		if (executioner.characterParticles.bulletShotFlash != null) {
			var flashParticleAsyncResult = AssetFactory.instance.LoadAsset(new AssetFactory.AssetFactoryParams {
				prefabGameObject = executioner.characterParticles.bulletShotFlash,
				activeState = AssetFactory.AssetFactoryParams.ActiveState.Innactive,
				parent = MissionController.instance.particlesContainer,});
			yield return MissionController.instance.StartCoroutine(flashParticleAsyncResult.WaitForCompletition());

			flashParticle = flashParticleAsyncResult.value.gameObject;
			flashParticle.transform.position = bulletParticle.transform.position;
			flashParticleAsyncResult.value.Prefab.SetActive(true);
		}
		
        float angle = Mathf.Atan2(targetPosition.y- bulletParticle.transform.position.y, targetPosition.x- bulletParticle.transform.position.x) * Mathf.Rad2Deg;
        bulletParticle.transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));

        if (flashParticle != null && flashParticle.particleSystem == null) flashParticle.transform.rotation = bulletParticle.transform.rotation;

        // Distance is measured in 2D, so any depth difference between spawn point and target does
        // not lengthen the ray.
        float distanceToCover = (VectorUtils.GetPosition2D(bulletParticle.transform.position) - VectorUtils.GetPosition2D(targetPosition)).magnitude;
        float totalTime = distanceToCover/bulletSpeed;
        float bulletLocalScale = 0;

        Vector3 localScale = bulletParticle.transform.localScale;
        // A configured projectile size wins. Otherwise the code waits one frame before reading the
        // mesh bounds.
        if(executioner.characterParticles.bulletProjectileSize > 0) {
            bulletLocalScale = GetRequiredScaleToCoverDistance(executioner.characterParticles.bulletProjectileSize, localScale.x, distanceToCover);
        } else {
            yield return null;
            MeshFilter meshFilter = GetValidMeshFilter(bulletParticle);
            bulletLocalScale = GetRequiredScaleToCoverDistance(meshFilter, distanceToCover);
        }

        // Only the x scale changes, so the ray stretches along its rotated x axis while y and z
        // keep their scale. A result of 0 shrinks it to nothing.
        localScale.x = bulletLocalScale;

        // Created paused through TweenParms and stepped by hand below, so the growth follows
        // MiniGameRealTime's clock.
        var tweener = HOTween.To (bulletParticle.transform, totalTime
            , new TweenParms().Prop("localScale",localScale)
                .Ease(EaseType.Linear)
                .Pause()
                );


        while(!tweener.isComplete) {
            tweener.Update(MiniGameRealTime.instance.deltaTime, true);
            yield return null;
        }

        if (executioner.characterParticles.bulletHitFlash) {
			var hitParticlesAsyncResult = AssetFactory.instance.LoadAsset(new AssetFactory.AssetFactoryParams {
				prefabGameObject = executioner.characterParticles.bulletHitFlash,
				activeState = AssetFactory.AssetFactoryParams.ActiveState.Innactive,
				parent = MissionController.instance.particlesContainer,});
			yield return MissionController.instance.StartCoroutine(hitParticlesAsyncResult.WaitForCompletition());
			GameObject hitParticles = hitParticlesAsyncResult.value.gameObject;
			if (hitParticles.particleSystem == null) {
				// The hit effect sits 0.5 units toward negative z from the target; an effect with
				// a particle system moves only that system's transform.
				hitParticles.transform.position = targetPosition - Vector3.forward*0.5f;
				hitParticles.transform.rotation = bulletParticle.transform.rotation;
			} else {
				hitParticles.particleSystem.transform.position = targetPosition - Vector3.forward*0.5f;
			}
			hitParticlesAsyncResult.value.Prefab.SetActive(true);
		}

		// Both the ray and the muzzle flash are destroyed after the hit effect starts.
		Object.Destroy(bulletParticle);

        if(flashParticle != null) {
            Object.Destroy(flashParticle);
        }
    }
}
