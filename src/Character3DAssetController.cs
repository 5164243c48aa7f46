/*
 * Drives a 3D character's Animator from animation requests and keeps the animator speed tied to
 * the minigame time scale. PlayAnimation starts a coroutine that checks the request's priority
 * against the current animation and sets bool parameters on the action layer. It then waits for
 * the matching state to be entered and left, and reports through callbacks. Animator speed
 * combines animationSpeed, a run multiplier and the minigame time scale, and is recomputed
 * whenever one of them changes. The facing methods turn characterTransformer about its local Y
 * axis from a 2D direction.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class Character3DAssetController : BaseAssetController
{
	public float walkingAnimationTimeScale = 1.0f;

	public AnimControllerConfig animControllerConfig;

	/// <summary>
	/// Each key needs a bool parameter of that name on the Animator. Requesting an AnimationId
	/// missing from this table throws KeyNotFoundException in the coroutine.
	/// </summary>
	protected static readonly Dictionary<AnimationId, int> animationIdHashes = new Dictionary<AnimationId, int>()
	{
		{AnimationId.attack,		Animator.StringToHash("attackBool")},
		{AnimationId.death,			Animator.StringToHash("deathBool")},
		{AnimationId.run,			Animator.StringToHash("runBool")},
		{AnimationId.idle,			Animator.StringToHash("idleBool")},
		{AnimationId.skill,			Animator.StringToHash("skillBool")}
	
	};
	protected static readonly int alternateSetHash = Animator.StringToHash("animationSetIndex");

	/// <summary>
	/// These are compared with the nameHash of layer 1's current state, so they must use the same
	/// "Layer.State" form.
	/// </summary>
	protected static readonly Dictionary<AnimationId, int> animationStateHashes = new Dictionary<AnimationId, int>()
	{
		{ AnimationId.attack,	Animator.StringToHash("ActionLayer.attack_state")},
		{ AnimationId.death,	Animator.StringToHash("ActionLayer.death_state")},
		{ AnimationId.run,		Animator.StringToHash("ActionLayer.run_state")},
		{ AnimationId.idle,		Animator.StringToHash("ActionLayer.idle_state")},
		{ AnimationId.skill,	Animator.StringToHash("ActionLayer.skill_state")},
	
	};
	private static readonly int attackIndexHash = Animator.StringToHash("attackIndex");
	private static readonly int deathIndexHash = Animator.StringToHash("deathIndex");

	public Transform characterTransformer;
	public Transform spawnPoint;
    
	private SkinnedMeshRenderer[] _meshes;

	public SkinnedMeshRenderer[] meshes
	{
		get
		{
			// Rescans the children on every read and overwrites _meshes, so renderers added later
			// are included.
			_meshes = GetComponentsInChildren<SkinnedMeshRenderer>();
			return _meshes;
		}
	}
	public List<GameObject> lightSabers;
	
	public float enemyCollectionDistanceFromGround;
	public Vector3 enemyCollectionRotation;
	public Vector3 enemyCollectionOffset;
	public float enemyCollectionScale = 1;

	public GameObject collidersContainer;

	private Animator animator;

	private AnimationEventListener animationEventListener;

	protected override void Awake()
	{
		base.Awake();
		characterTransformer.localScale = ASSET_GLOBAL_SCALE * Vector3.one;
		// Tilts the whole asset. The facing methods later turn only characterTransformer about its
		// own Y axis, inside this tilt.
		transform.localRotation = Quaternion.Euler (new Vector3 (0, 90, -45));
		animator = GetComponentInChildren<Animator>();
		animator.enabled = true;
		
		// Registered under the instance id so that OnDestroy can remove the same receiver.
		MiniGameRealTime.instance.AddTimeScaleChangeReceiver(GetInstanceID(), HandleonTimeScaleChanged);
		
		// Added at runtime when missing, because the coroutine assigns a cb to a listener on the
		// animator's own object.
		animationEventListener = animator.gameObject.GetComponent<AnimationEventListener>();
		if (animationEventListener == null) 
		{
			animationEventListener = animator.gameObject.AddComponent<AnimationEventListener>();
		}
		
		if(collidersContainer != null)
		{
			// Cached once here. rangeDetectorColliders stays null when no container is assigned.
			_rangeDetectorColliders = collidersContainer.GetComponentsInChildren<SphereCollider>();
		}
	}
	



	public SphereCollider[] rangeDetectorColliders
	{
		get
		{
			return _rangeDetectorColliders;
		}
	}
	private SphereCollider[] _rangeDetectorColliders;

	/// <summary>
	/// Speed stays 0 until animationSpeed is set back to 1. In this class that happens only when a
	/// non-looping animation completes.
	/// </summary>
	public void PauseAnimations()
	{
		animationSpeed = 0;
		UpdateAnimatorSpeed ();
	}

	private float _animationSpeed = 1;
	/// <summary>
	/// Setting it recomputes the animator speed immediately, once Awake has found the animator.
	/// </summary>
	private float animationSpeed
	{
		get
		{
			return _animationSpeed;
		}
		set
		{
			_animationSpeed = value;
			RefreshAnimatorSpeed ();
		}
	}

	/// <summary>
	/// Runs in the editor when inspector values change, so edits to walkingAnimationTimeScale apply
	/// at once. The null check covers calls made before Awake.
	/// </summary>
	private void OnValidate()
	{
		RefreshAnimatorSpeed ();
	}

	public void RefreshAnimatorSpeed()
	{
		if (animator == null) 
		{
			return;
		}
		UpdateAnimatorSpeed ();
	}

	/// <summary>
	/// Only run is scaled by walkingAnimationTimeScale. For example, animationSpeed 1 and
	/// walkingAnimationTimeScale 1.5 give 1.5 while running and 1 otherwise.
	/// </summary>
	private float GetCurrentanimationSpeed()
	{
		return currentAnimationId == AnimationId.run ? animationSpeed * walkingAnimationTimeScale : animationSpeed;
	}


	private float currentAnimatorSpeed;

	private bool _isIgnoringMinigameTime = false;
	/// <summary>
	/// The setter recomputes speed at once, so a change of mode takes effect without waiting for a
	/// time scale change.
	/// </summary>
	private bool isIgnoringMinigameTime
	{
		get
		{
			return _isIgnoringMinigameTime;
		}
		set
		{
			_isIgnoringMinigameTime = value;
			UpdateAnimatorSpeed();
		}
	}

	/// <summary>
	/// Like UpdateAnimatorSpeed, this respects isIgnoringMinigameTime, so a time scale change does not
	/// rescale animations that were started with ignoreMinigameTime.
	/// </summary>
	private void HandleonTimeScaleChanged(float currentTimeScale)
	{
		animator.speed = isIgnoringMinigameTime ? GetCurrentanimationSpeed() : GetCurrentanimationSpeed() * currentTimeScale;
	}

	/// <summary>
	/// The final speed is GetCurrentanimationSpeed times the minigame time scale, unless the time
	/// scale is ignored. For example, running at 1.5 with time scale 2 gives 3, or 1.5 when
	/// ignoring.
	/// </summary>
	private void UpdateAnimatorSpeed ()
	{
		var currentTimeScale = MiniGameRealTime.instance.timeScale;
		if(isIgnoringMinigameTime || currentTimeScale == 1)
		{
			animator.speed = GetCurrentanimationSpeed();
		}
		else
		{
			animator.speed = GetCurrentanimationSpeed() * currentTimeScale;
		}
	}

	public override void FaceTowards(Vector2 targetPosition, Vector2 position2D)
	{
		Vector2 directionVector = (targetPosition - position2D).normalized;
		lastFacedDirection = directionVector;
		
		float additionalAdjustAngle = 0.7853982f;
		// Dividing y by the sine of 0.7853982 (about 0.707) stretches the vertical component
		// before the angle is taken. For example, direction (0, 1) gives atan2(1.414, 0) = 90
		// degrees and a Y rotation of -90, while (1, 0) gives 0.
		float angle = Mathf.Atan2(directionVector.y / Mathf.Sin(additionalAdjustAngle), directionVector.x);
		characterTransformer.localRotation = Quaternion.Euler (0, -angle * Mathf.Rad2Deg, 0.0f);
	}

	public override void PlayAnimation(AnimationId animationId, Action<bool> animationFinishedCb, SWAnimationEvent eventInfo, float maxDuration, bool forceAnimation)
	{
		PlayAnimation(animationId, animationFinishedCb, eventInfo, maxDuration, forceAnimation, false);
	}

	public void PlayAnimation(AnimationId animationId, Action<bool> animationFinishedCb, SWAnimationEvent eventInfo, float maxDuration, bool forceAnimation, bool ignoreMinigameTime)
	{
		StartCoroutine(PlayAnimationCoroutine(animationId, maxDuration, animationFinishedCb, eventInfo, forceAnimation, ignoreMinigameTime));
	}

	/// <summary>
	/// Either rejects the request at once or runs until the animation ends or another request
	/// replaces currentAnimationId. Looping animations end the coroutine right after the bools are
	/// set and get no callback.
	/// </summary>
	private IEnumerator PlayAnimationCoroutine(AnimationId animationId, float maxDuration, Action<bool> animationFinishedCb, SWAnimationEvent eventInfo, bool forceAnimation, bool ignoreMinigameTime)
	{
		// Unity's equality reports a destroyed component as null, so a coroutine on a destroyed
		// character stops here.
		if(this == null)
		{
			Log.Error("Character3DAssetController.PlayAnimationCoroutine null reference 1");
			yield break;
		}
		if(animator == null)
		{
			Log.Error("Animator is null:  " + gameObject.PathName());
			yield break;
		}
		// A repeated request for the current animation is dropped without calling
		// animationFinishedCb.
		if(currentAnimationId == animationId)
		{
			if(eventInfo != null || animationFinishedCb != null)
			{
				Log.Error("An animation with events or callbacks should not called more than once at the same time: {0} .. {1} ", currentAnimationId, gameObject.PathName());
			}
			yield break;
		}

		if(animationId == AnimationId.death)
		{
			// Hides the parent object of each saber, not just the saber itself.
			foreach (var lightSaber in lightSabers) 
			{
				lightSaber.transform.parent.gameObject.SetActive(false);
			}
		}

		var currentAnimationInfo = animationsInfo[this.currentAnimationId];
		var animationInfo = animationsInfo[animationId];

		// A running skill cannot be interrupted by force. For example, forcing attack during a
		// skill falls back to the priority check.
		forceAnimation = forceAnimation && this.currentAnimationId != AnimationId.skill;
		// Only a non-looping current animation with equal or higher priority blocks the request; a
		// looping one is always replaced. For example, with attack at priority 2 current, a run
		// request at priority 1 is rejected with false.
		if(!forceAnimation && !currentAnimationInfo.doesLoop && currentAnimationInfo.priority >= animationInfo.priority)
		{
			if (animationFinishedCb != null) animationFinishedCb(false);
			yield break;
		}

		// This is set only once the request is accepted, so a rejected request keeps the speed mode.
		isIgnoringMinigameTime = ignoreMinigameTime;
		this.currentAnimationId = animationId;
		// Needed after the id change, because the setter above computed speed with the previous id
		// and would miss the run multiplier.
		RefreshAnimatorSpeed();

		int animIndex = 0;
		if(animationId == AnimationId.attack)
		{
			// Random.Range with ints excludes the maximum, so a quantity of 3 picks 0, 1 or 2,
			// which is written as a float parameter.
			animIndex = UnityEngine.Random.Range(0, animControllerConfig.attackAnimationsQuantity);
			animator.SetFloat(attackIndexHash, animIndex);
		}
		else if(animationId == AnimationId.death)
		{
			animIndex = UnityEngine.Random.Range(0, animControllerConfig.deathAnimationsQuantity);
			animator.SetFloat(deathIndexHash, animIndex);
		}
		// idle is set as default.
		int triggerIndex = animationIdHashes[animationId];
		// Each bool except idle is set true only for the requested id. Requesting idle therefore
		// clears all the others and leaves idle to the Animator's default.
		foreach (var animationIdEntry in Character3DAssetController.animationIdHashes.Keys)
		{
			if(animationIdEntry == AnimationId.idle)
			{
				continue;
			}
			animator.SetBool(Character3DAssetController.animationIdHashes[animationIdEntry], animationIdEntry == animationId);
		}

		if(animationInfo.doesLoop)
		{
			yield break;
		}
		
		int animationStateId = animationStateHashes[animationId];
		Action cb = null;
		bool eventInfoReachedEnd = false;
		if(eventInfo != null)
		{
			if(eventInfo.cb == null)
			{
				Log.Error("eventInfo has a null cb!");
				animationEventListener.cb = null;
			}
			else
			{

				// Marks the event as fired. For skill only the first call passes through; other
				// animations forward every call.
				cb = () => 
				{ 
					if(animationId == AnimationId.skill && eventInfoReachedEnd)
						return;
					eventInfoReachedEnd = true;
					eventInfo.cb(); 
				};
				animationEventListener.cb = cb;
			}
		}
		else
		{
			animationEventListener.cb = null;
		}
		
		AnimatorStateInfo currentStateInfo;
		float currentTimeNormalized;
		float previousTimeNormalized;
		
		// Waits for the transition into the target state on layer 1. The id check ends the wait if
		// another request takes over.
		while(animator.GetCurrentAnimatorStateInfo(1).nameHash != animationStateId && currentAnimationId == animationId)
		{
			yield return null;
		}

		// The end of death is detected from normalizedTime rather than from leaving the state.
		if(currentAnimationId == AnimationId.death)
		{
			// Starting at -1 means the first sample, normally 0 or above, cannot end the loop.
			currentTimeNormalized = -1; 
			previousTimeNormalized = -1;
			while (currentAnimationId == animationId) 
			{
				currentStateInfo = animator.GetCurrentAnimatorStateInfo(1);
				previousTimeNormalized = currentTimeNormalized;
				currentTimeNormalized = currentStateInfo.normalizedTime;

				// Ends when time stops advancing while the animator runs. At speed 0 from
				// PauseAnimations, equal samples do not end it.
				if(currentTimeNormalized <= previousTimeNormalized && animator.speed > 0)
				{
					break;
				}
				if(currentTimeNormalized >= 1)
				{
					break;
				}
				
				yield return null;
			}
		}
		else
		{
			// Other non-looping animations end when layer 1 leaves the target state.
			while(animator.GetCurrentAnimatorStateInfo(1).nameHash == animationStateId && currentAnimationId == animationId)
			{
				yield return null;
			}
		}
		
		// When superseded, this reports false and skips the end-of-animation event.
		if(currentAnimationId != animationId)
		{
			if (animationFinishedCb != null) animationFinishedCb(false);
			yield break;
		}
		
		animationEventListener.cb = null;
		// If the wrapper never ran during the animation, eventInfo.cb is called here so it still
		// fires on completion.
		if (cb != null && !eventInfoReachedEnd) eventInfo.cb();
		if (animationFinishedCb != null) animationFinishedCb(true);
		// This also undoes PauseAnimations.
		animationSpeed = 1;

		// Death stays as the current id, so later death requests stop at the same-id check and its
		// bool stays set.
		if(currentAnimationId == AnimationId.death)
		{
			yield break;
		}
		
		// Resetting to NONE and clearing this bool means a later request for the same id is not
		// dropped as a repeat.
		this.currentAnimationId = AnimationId.NONE;
		animator.SetBool(triggerIndex, false);
		if(animationInfo.playIdleAfter)
		{
			PlayAnimation(BaseAssetController.defaultAnimation);
		}
	}

	public override Vector3 GetRangeAttackSpawnPoint()
	{
		return spawnPoint.position;
	}

	public override IEnumerator FaceTowardsCoroutine (Vector2 targetPosition2D, Vector2 position2D)
	{
		FaceTowards(targetPosition2D, position2D);
		yield return null;
	}

	public override void FaceTowardsWithRotation (Vector2 targetPosition2D, Vector2 position2D)
	{
		var directionVector2D = (targetPosition2D - position2D).normalized;
		FaceTowardsWithRotation(directionVector2D);
	}

	public override void FaceTowardsWithRotation (Vector3 direction)
	{
		float rotationSpeed = 100f;


		float currentAngle = characterTransformer.localRotation.eulerAngles.y;
		

		// Uses the same mapping as FaceTowards, negated and converted to degrees.
		float angle = Mathf.Atan2( direction.y / Mathf.Sin( 0.7853982f ), direction.x )* -1 * Mathf.Rad2Deg;

		// Gives the shortest signed turn. For example, current 350 and target 0 give +10, so the
		// target becomes 360.
		float differenceBetweenAngles = GetDifferenceBetweenAngles(currentAngle, angle);
		int rotationOrientation = differenceBetweenAngles > 0 ? 1 : -1;
		angle = currentAngle + differenceBetweenAngles;

		// Turns at 100 degrees per second of minigame time. With deltaTime 0.02 the step is 2, so
		// 350 moves to 352.
		float rotationDelta = rotationOrientation * Singleton<MiniGameRealTime>.instance.deltaTime * rotationSpeed;
		float nextRotation = currentAngle + rotationDelta;

		// Clamps the step so it never passes the target.
		if((rotationOrientation == 1 && nextRotation > angle) || (rotationOrientation == -1 && nextRotation < angle))
		{
			nextRotation = angle;
		}

		characterTransformer.localRotation = Quaternion.Euler(
			0.0f,
			nextRotation,
			0.0f
			);
	}

	private int GetRotationOrientation(float currentAngle, float finalAngle)
	{
		var differenceBetweenAngles = GetDifferenceBetweenAngles(currentAngle, finalAngle);
		return differenceBetweenAngles > 0 ? 1 : - 1;
	}

	/// <summary>
	/// Wraps the difference into -180..180. For example, 0 - 350 = -350 becomes 10.
	/// </summary>
	private float GetDifferenceBetweenAngles(float currentAngle, float finalAngle)
	{
		float deltaAngle = (finalAngle - currentAngle);
		while (deltaAngle < -180.0f)
		{
			deltaAngle += 360.0f;
		}
		while (deltaAngle > 180.0f)
		{
			deltaAngle -= 360.0f;
		}
		
		return deltaAngle;
	}
	
	protected override void SetAlternateAnimationSetInternal()
	{
		animator.SetFloat(alternateSetHash, 1);
	}
	
	protected override void ResetAnimationSetInternal()
	{
		animator.SetFloat(alternateSetHash, 0);
	}

	/// <summary>
	/// Truncates the float parameter: 0 after ResetAnimationSetInternal and 1 after
	/// SetAlternateAnimationSetInternal.
	/// </summary>
	public int currentAlternateAnimationIndex
	{
		get
		{
			return (int)(animator.GetFloat(alternateSetHash));
		}
	}

	protected override void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.white;
		
		if (!Application.isPlaying) return;
		
		// Centred entityRadius above distanceFromGround, so the sphere's bottom sits
		// distanceFromGround above the transform.
		Gizmos.DrawWireSphere(transform.position + Vector3.up * (distanceFromGround + entityRadius), entityRadius);
	}
	
	public const string ACTION_LAYER_NAME = "ActionLayer";
	
	/// <summary>
	/// Uses the same instance id as the registration in Awake.
	/// </summary>
	private void OnDestroy()
	{
		MiniGameRealTime.instance.RemoveTimeScaleChangeReceiver(GetInstanceID());
	}
	
	[Serializable]
	public class AnimControllerConfig
	{
		/// <summary>
		/// Limits the inspector value. Attack and death picks range from 0 to quantity - 1.
		/// </summary>
		[Range(1, 5)]
		public int attackAnimationsQuantity = 1;
		[Range(1, 5)]
		public int deathAnimationsQuantity = 1;
	}
}
