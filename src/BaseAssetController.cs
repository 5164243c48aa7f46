using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Base of the views of entities (characters, turrets, spawners, vehicles, headquarters): the
/// asset's size, which way it faces, and which animation it plays. Subclasses drive their own
/// animator; the table here says which animations loop, which one may cut off which, and whether
/// idle follows.
/// </summary>
public abstract class BaseAssetController : MonoBehaviour
{
	public enum AnimationId
	{
		NONE,
		idle,
		run,
		attack,
		skill,
		death,
		rotate,
		open,
		close,
		onDamaged,
		shieldDisabled
	}

	/// <summary>
	/// How an animation plays: a looping one can always be replaced; a non-looping one only by a
	/// forced request or one of strictly higher priority.
	/// </summary>
	public class SWAnimationInfo
	{
		public bool doesLoop;
		public int priority;
		public bool playIdleAfter;

		public SWAnimationInfo(bool doesLoop, int priority, bool playIdleAfter)
		{
			this.doesLoop = doesLoop;
			this.priority = priority;
			this.playIdleAfter = playIdleAfter;
		}
	}

	/// <summary>
	/// Models are built in their own units; this scales them to the map's units.
	/// </summary>
	public const float ASSET_GLOBAL_SCALE = 30f;

	public static AnimationId defaultAnimation = AnimationId.idle;

	/// <summary>
	/// NONE (nothing playing) loops so anything may start. Death outranks everything and keeps
	/// its last frame; open leaves the door open until close.
	/// </summary>
	protected static readonly Dictionary<AnimationId, SWAnimationInfo> animationsInfo = new Dictionary<AnimationId, SWAnimationInfo>()
	{
		{ AnimationId.NONE,				new SWAnimationInfo(true, 0, false) },
		{ AnimationId.idle,				new SWAnimationInfo(true, 0, false) },
		{ AnimationId.run,				new SWAnimationInfo(true, 1, false) },
		{ AnimationId.rotate,			new SWAnimationInfo(false, 1, true) },
		{ AnimationId.attack,			new SWAnimationInfo(false, 2, true) },
		{ AnimationId.open,				new SWAnimationInfo(false, 2, false) },
		{ AnimationId.close,			new SWAnimationInfo(false, 2, true) },
		{ AnimationId.onDamaged,		new SWAnimationInfo(false, 2, true) },
		{ AnimationId.skill,			new SWAnimationInfo(false, 3, true) },
		{ AnimationId.shieldDisabled,	new SWAnimationInfo(false, 4, false) },
		{ AnimationId.death,			new SWAnimationInfo(false, 5, false) }
	};

	/// <summary>
	/// Radius of the entity's body and height of its centre above the ground, in map units.
	/// </summary>
	public float entityRadius;
	public float distanceFromGround;

	/// <summary>
	/// Particles shown only while a skill is executing.
	/// </summary>
	public List<GameObject> aditionalSkillParticles = new List<GameObject>();

	[HideInInspector]
	public Vector2 lastFacedDirection;

	[HideInInspector]
	public AnimationId currentAnimationId = AnimationId.NONE;

	private CharacterParticles _characterParticles;

	public virtual CharacterParticles characterParticles
	{
		get { return _characterParticles; }
	}

	protected virtual void Awake()
	{
		_characterParticles = GetComponentInChildren<CharacterParticles>();
	}

	public abstract void FaceTowards(Vector2 targetPosition, Vector2 position2D);

	public abstract IEnumerator FaceTowardsCoroutine(Vector2 targetPosition2D, Vector2 position2D);

	/// <summary>
	/// Views that cannot turn gradually face the target at once.
	/// </summary>
	public virtual void FaceTowardsWithRotation(Vector2 targetPosition2D, Vector2 position2D)
	{
		FaceTowards(targetPosition2D, position2D);
	}

	public virtual void FaceTowardsWithRotation(Vector3 direction)
	{
		FaceTowards((Vector2)direction, Vector2.zero);
	}

	/// <summary>
	/// animationFinishedCb gets true when the animation played to its end, false when it was
	/// refused or cut off; eventInfo.cb runs when the clip raises its event.
	/// </summary>
	public abstract void PlayAnimation(AnimationId animationId, Action<bool> animationFinishedCb, SWAnimationEvent eventInfo, float maxDuration, bool forceAnimation);

	public void PlayAnimation(AnimationId animationId)
	{
		PlayAnimation(animationId, null, null, float.MaxValue, false);
	}

	public void PlayAnimation(AnimationId animationId, Action<bool> animationFinishedCb)
	{
		PlayAnimation(animationId, animationFinishedCb, null, float.MaxValue, false);
	}

	public abstract Vector3 GetRangeAttackSpawnPoint();

	/// <summary>
	/// Adds the arena look (e.g. the repair marker) under parent; views without one do nothing.
	/// </summary>
	public virtual void ConfigureArenaMode(Transform parent)
	{
	}

	public virtual void SetArenaModeActive(bool active)
	{
	}

	public void ActivateAditionalSkillParticles()
	{
		SetAditionalSkillParticlesActive(true);
	}

	public void DeactivateAditionalSkillParticles()
	{
		SetAditionalSkillParticlesActive(false);
	}

	private void SetAditionalSkillParticlesActive(bool active)
	{
		foreach (GameObject particles in aditionalSkillParticles)
		{
			particles.SetActive(active);
		}
	}

	/// <summary>
	/// Switches to the alternate animation set (a stance change) and back.
	/// </summary>
	public void SetAlternateAnimationSet()
	{
		SetAlternateAnimationSetInternal();
	}

	public void ResetAnimationSet()
	{
		ResetAnimationSetInternal();
	}

	protected virtual void SetAlternateAnimationSetInternal()
	{
	}

	protected virtual void ResetAnimationSetInternal()
	{
	}

	protected virtual void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.white;
		Gizmos.DrawWireSphere(transform.position + Vector3.up * entityRadius, entityRadius);
	}
}
