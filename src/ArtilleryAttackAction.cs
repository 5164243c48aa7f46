/*
 * Fires a projectile along an arc from the executioner's spawn point to the target's estimated
 * center, and applies the interaction only once the projectile lands. ExecuteCoroutine stores a
 * target position and then hands off to the base coroutine. OnFireCoroutine waits for
 * ThrowParticle to finish before calling Execute, so damage is never applied mid-flight.
 * ThrowParticle loads the bullet and the optional flash and hit effects, then builds paused
 * HOTween tweens for horizontal travel, height, scale and 2D rotation. It advances all of them by
 * hand each frame, and movementParams sets the arc's peak height and where along the path the peak
 * falls.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Plugins.Core;
using Holoville.HOTween.Plugins;

//"do artillery"
public class ArtilleryAttackAction : RangeAttackAction  {

	/// <summary>
	/// Inspector-tunable shape of the arc; the field below uses the bool constructor because a
	/// default struct would leave every field at zero.
	/// </summary>
	[System.Serializable]
	public struct MovementParams{
		[Tooltip("amount of distance to reach to scale the current projectile 1 unit")]
		public float maxDistanceFromElevation;
		public float elevationMaxHeight;
		public float elevationMinHeight;
		[Tooltip("from 0 to 1. Place where the projectile reaches the top")]
		public float elevationProportionalPosition;
		[Tooltip("bullet has to be rotated in 2D?")]
		public bool use2DRotation;
		[Tooltip("2D Rotation is set using proximity from square angle? Use 2D Rotation must be set to true")]
		public bool useDynamic2DRotation;
		[Tooltip("When bullet is reaching the top and goes down, it's scaled?")]
		public bool useDynamicScale;
		public float midAirY2DDirectionDecrement;
		public float finalY2DDirectionDecrement;

		/// <summary>
		/// The bool argument is never read; calling this constructor is what fills in the defaults.
		/// </summary>
		public MovementParams(bool initialize){
			maxDistanceFromElevation = 400f; 
			elevationMaxHeight = 70f;
			elevationMinHeight = 30f;
			elevationProportionalPosition = .4f;
			use2DRotation = true;
			useDynamic2DRotation = false;
			useDynamicScale = false;
			midAirY2DDirectionDecrement = -1f;
			finalY2DDirectionDecrement = -3.5f;
		}
	}

	/// <summary>
	/// With these defaults a 400-unit shot peaks 70 units high, and shorter shots peak lower but
	/// never below 30. The peak falls between 40% and 60% of the way, depending on direction.
	/// </summary>
	public MovementParams movementParams = new MovementParams(true);

	public override IEnumerator ExecuteCoroutine(InteractTarget target, InteractExecution interactExecution) {
		// Stored before the base coroutine runs; this class's own flight uses a fresh estimate
		// taken at fire time instead.
		initTargetPosition = EstimatedCenterPosition(target);

		yield return StartCoroutine(base.ExecuteCoroutine(target, interactExecution));
	}

	protected override IEnumerator OnFireCoroutine(InteractTarget target, InteractExecution interactExecution) {
		// Re-estimated at fire time, so the arc aims at where the target is now rather than where
		// it was when the attack began.
		Vector3 finalPosition = EstimatedCenterPosition(target);

		// Started on MissionController rather than on this component, and awaited, so Execute
		// below runs only after the projectile has landed and its hit effect has loaded.
		yield return DisposableSingleton<MissionController>.instance.StartCoroutine(ThrowParticle(finalPosition, target));

		interactExecution.Execute(target, executioner);
	}

	/// <summary>
	/// Loads and launches the bullet and plays the whole flight frame by frame. It then spawns the
	/// hit effect where the bullet ended and destroys the bullet.
	/// </summary>
	private IEnumerator ThrowParticle(Vector3 targetPosition, InteractTarget target){ 

		AssetFactory factory = Singleton<AssetFactory>.instance;

		AsyncResult<PrefabProxy> bulletAsyncResult = factory.LoadAsset(new AssetFactory.AssetFactoryParams{
			prefabGameObject = executioner.characterParticles.bulletProjectile,
			activeState = AssetFactory.AssetFactoryParams.ActiveState.Innactive,
			parent =  DisposableSingleton<MissionController>.instance.particlesContainer,
			timeForSelfDestruct = -1f
		});
		yield return DisposableSingleton<MissionController>.instance.StartCoroutine(bulletAsyncResult.WaitForCompletition());

		GameObject bulletParticle = bulletAsyncResult.value.gameObject;

		// The bullet was loaded inactive and is activated only after being moved to the spawn
		// point, so it never shows at its default position.
		bulletParticle.transform.position = (Vector3)executioner.GetRangeAttackSpawnPoint();
		bulletAsyncResult.value.Prefab.SetActive(true);

		//If there is a flash, then show that one
		if(executioner.characterParticles.bulletShotFlash != null){
			AsyncResult<PrefabProxy> flashParticleAsyncResult = factory.LoadAsset(new AssetFactory.AssetFactoryParams{
				prefabGameObject = executioner.characterParticles.bulletShotFlash,
				activeState = AssetFactory.AssetFactoryParams.ActiveState.Innactive,
				parent =  DisposableSingleton<MissionController>.instance.particlesContainer
			});
			yield return DisposableSingleton<MissionController>.instance.StartCoroutine(flashParticleAsyncResult.WaitForCompletition());

			GameObject flashParticle = flashParticleAsyncResult.value.gameObject;

			flashParticle.transform.position = bulletParticle.transform.position;
			flashParticleAsyncResult.value.Prefab.SetActive(true);
		}

		// Distance and time are measured in 3D, but the peak position below uses the 2D projection
		// of the same vector.
		float totalDistance = (bulletParticle.transform.position - (Vector3)targetPosition).magnitude;
		Vector2 direction = VectorUtils.GetPosition2D((Vector3)targetPosition - bulletParticle.transform.position);
		// Flight time scales with distance: 300 units at bulletSpeed 600 takes 0.5 seconds.
		float totalTime = totalDistance / this.bulletSpeed;

		// The ratio of this shot's length to maxDistanceFromElevation drives both the peak height
		// and the peak of the dynamic scale.
		float totalScale = totalDistance / movementParams.maxDistanceFromElevation;
		// Maps the 2D direction's vertical share, from -1 to 1, onto p to 1-p, where p is
		// elevationProportionalPosition. With p = 0.4, straight down gives 0.4, horizontal gives
		// 0.5 and straight up gives 0.6.
		float elevationFactor = movementParams.elevationProportionalPosition + (1-2*movementParams.elevationProportionalPosition) * (.5f + .5f*direction.y / direction.magnitude);

		// Only path[1].y is used below. It is the lerped point's y plus (max-min)*totalScale+min;
		// with defaults, a 200-unit shot gives 30+40*0.5 = 50 units above that point.
		Vector3[] path = new Vector3[] {
			bulletParticle.transform.position,
			Vector3.Lerp(bulletParticle.transform.position, targetPosition, elevationFactor) + Vector3.up*((movementParams.elevationMaxHeight - movementParams.elevationMinHeight)*totalScale + movementParams.elevationMinHeight),
			targetPosition
		};

		// X and Z move linearly for the full time while Y is driven separately, which produces the
		// arc. Every tween is created paused so that only the loop below advances it.
		Tweener bulletUpTweenX = HOTween.To (bulletParticle.transform, totalTime,  new TweenParms ()
				.Prop("position", new PlugVector3X(targetPosition.x))
				.Ease(EaseType.Linear).Pause());

		Tweener bulletUpTweenZ = HOTween.To (bulletParticle.transform,  totalTime, new TweenParms()
				.Prop("position", new PlugVector3Z(targetPosition.z))
				.Ease(EaseType.Linear).Pause());

		// Y rises with EaseOutQuad for elevationFactor of the time, slowing at the top, then falls
		// with EaseInQuad for the rest. The two parts add up to totalTime.
		Sequence seq = new Sequence();
		seq.Append(HOTween.To (bulletParticle.transform, totalTime*elevationFactor, new TweenParms()
				.Prop("position", new PlugVector3Y(path[1].y))
				.Ease (EaseType.EaseOutQuad)));
		seq.Append(HOTween.To (bulletParticle.transform, totalTime*(1-elevationFactor), new TweenParms()
			.Prop("position", new PlugVector3Y(targetPosition.y))
			.Ease (EaseType.EaseInQuad)));
		seq.Pause();

		Tweener scaleTweener = null;
		if(movementParams.useDynamicScale){
			List<Vector3> lstScale = new List<Vector3>();
			lstScale.Add(new Vector3(0f, 0f, 0f));
			// Scale goes 0, then totalScale, then 0 over the flight; the Vector2 widens to a
			// Vector3 with z = 0, so only x and y grow.
			lstScale.Add((Vector2.one*totalScale));
			lstScale.Add(new Vector3(0f, 0f, 0f));

			scaleTweener = HOTween.To(bulletParticle.transform, totalTime,
				new TweenParms().Prop("localScale", new PlugVector3Path(lstScale.ToArray(), EaseType.Linear, true))
				.Pause()
				);
		}

		// Play2DProyectileRotation returns its tweener already running, so it is paused here and
		// driven by the loop like the others.
		Tweener rotation2DTweener = null;
		if(movementParams.use2DRotation){
			rotation2DTweener = Play2DProyectileRotation(totalTime, bulletParticle, targetPosition);
			rotation2DTweener.Pause();
		}

		// The X and Z tweens share one duration and decide when the flight ends. The Y sequence,
		// scale and rotation are stepped in the same frames and then killed.
		while(!bulletUpTweenX.isComplete || !bulletUpTweenZ.isComplete){
			// MiniGameRealTime supplies the step for every tween, so the flight follows that clock
			// rather than HOTween's own updates.
			float currentDeltaTime = MiniGameRealTime.instance.deltaTime;

			bulletUpTweenX.Update(currentDeltaTime, true);
			bulletUpTweenZ.Update(currentDeltaTime, true);
			seq.Update(currentDeltaTime, true);

			if(scaleTweener != null){
				scaleTweener.Update(currentDeltaTime, true);
			}

			if(rotation2DTweener != null){
				rotation2DTweener.Update(currentDeltaTime, true);
			}

			yield return null;
		}

		seq.Kill();
		if(scaleTweener != null){
			scaleTweener.Kill();
		}
		if(rotation2DTweener != null){
			rotation2DTweener.Kill();
		}

		//Play the particle shot instantiate
		if(executioner.characterParticles.bulletHitFlash != null){
			AsyncResult<PrefabProxy> hitParticlesAsyncResult = factory.LoadAsset(new AssetFactory.AssetFactoryParams{
				prefabGameObject = executioner.characterParticles.bulletHitFlash,
				activeState = AssetFactory.AssetFactoryParams.ActiveState.Innactive,
				parent = DisposableSingleton<MissionController>.instance.particlesContainer
			});
			yield return DisposableSingleton<MissionController>.instance.StartCoroutine(hitParticlesAsyncResult.WaitForCompletition());

			GameObject hitParticles = hitParticlesAsyncResult.value.gameObject;

 			// The hit effect goes where the bullet actually ended, offset 0.5 units along negative
 			// Z.
 			hitParticles.gameObject.transform.position = bulletParticle.transform.position - Vector3.forward * .5f;
			hitParticlesAsyncResult.value.Prefab.SetActive(true);
		}

		// The bullet is destroyed whether or not a hit effect was spawned; the hit effect is
		// parented to the particles container, not the bullet.
		Destroy(bulletParticle);
	}

	/// <summary>
	/// Sets the bullet's 2D facing to a start angle now, then turns it to a mid angle over the
	/// first half of the flight and to a final angle over the second half. Only the first-half
	/// tweener is returned.
	/// </summary>
	private Tweener Play2DProyectileRotation(float totalTime, GameObject bulletToRotate, Vector3 targetPosition){
		Transform scaleTransform = null;
		GameObject emptyGo = null;


		// Both branches only choose the transform whose axes the three angles are measured in.
		if(executioner is TowerEntity){
			//For towers, we already have a rotation center, which is given by the turret
			Turret3DAssetController turretAssetController = ((executioner.assetController as Turret3DAssetController));
			scaleTransform = turretAssetController.turretTop.transform;
		}else{
			//Not rotated, get TransformDirection only based on up
			emptyGo = new GameObject("forTransformDirection_");
			emptyGo.transform.position =  (Vector3)executioner.GetRangeAttackSpawnPoint();
			emptyGo.transform.LookAt(targetPosition);
			scaleTransform = emptyGo.transform;
		}


		float factorMuchoAbajoNoSubir = 1f;

		//This is the key: you can get the angle taking into account that bullet prefab has been rotated to be looking at forward in 2D
		Vector3 startTransformDirectionVector = scaleTransform.TransformDirection(new Vector3(0f, 1f, 1f));

		
		// Local (0,1,1) is turned into world space and its angle taken with Atan2 in degrees; for
		// example, a world vector with x = 1 and y = 1 gives 45.
		float startAngle = Mathf.Atan2(startTransformDirectionVector.y, 
		                               startTransformDirectionVector.x) * Mathf.Rad2Deg;

		// Folds the start angle into 0 to 90, its distance from the horizontal axis, and sets the
		// factor to 1 minus that over 90. For example, 0° gives a factor of 1, -30° gives 2/3,
		// 135° gives 0.5 and 90° gives 0.
		if(movementParams.useDynamic2DRotation){
			//Now depending on the angle, we have to decide the middle, and final angle
			float sum = startAngle > 0f ? startAngle : (startAngle + 360f);
			if(sum >= 270f){
				sum = 90f - (sum - 270f);
			}else if(sum >= 180f){
				sum -= 180f;
			}
			if(sum >= 90f){
				sum = 90f - (sum - 90f);
			}
			float normSum = sum*1f/90f;
			factorMuchoAbajoNoSubir = 1f - normSum;
		}

		// The scaled decrements lower the local y of the reference direction. With defaults and a
		// factor of 1, mid uses (0,0,1) and final uses (0,-2.5,1), bending the nose further down
		// at each stage.
		float newMidAirDirectionY = movementParams.midAirY2DDirectionDecrement*factorMuchoAbajoNoSubir;
		float newFinalDirectionY = movementParams.finalY2DDirectionDecrement*factorMuchoAbajoNoSubir;
		Vector3 midTransformDirectionVector = scaleTransform.TransformDirection(new Vector3(0f, 1f + newMidAirDirectionY, 1f));
		Vector3 finalTransformDirectionVector = scaleTransform.TransformDirection(new Vector3(0f, 1f + newFinalDirectionY, 1f));
		float midAngle = Mathf.Atan2(midTransformDirectionVector.y, 
		                             midTransformDirectionVector.x) * Mathf.Rad2Deg;
		float finalAngle = Mathf.Atan2(finalTransformDirectionVector.y, 
		                               finalTransformDirectionVector.x) * Mathf.Rad2Deg;

		// The starting rotation is applied immediately, before any tween update.
		bulletToRotate.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, startAngle));

		Quaternion[] rotation = new Quaternion[2];
		rotation[0] = Quaternion.Euler(new Vector3(0f, 0f, midAngle));
		rotation[1] = Quaternion.Euler(new Vector3(0f, 0f, finalAngle));

		// The second-half tween is started from OnComplete and is not returned. The caller's
		// manual updates and Kill never reach it, and HOTween runs it by itself.
		Tweener rotationTweener = HOTween.To(bulletToRotate.transform, totalTime*.5f,  new TweenParms ()
			                              .Prop("rotation", new PlugQuaternion(rotation[0], EaseType.Linear, false))
			    .OnComplete( () => {
					 HOTween.To(bulletToRotate.transform, totalTime*.5f,  new TweenParms ()
					                                  .Prop("rotation", new PlugQuaternion(rotation[1], EaseType.Linear, false)));
				} ));

		// The temporary object is needed only for the TransformDirection calls above, so it is
		// destroyed before returning.
		if(emptyGo != null){
			GameObject.Destroy(emptyGo);
		}

		return rotationTweener;

	}
}
