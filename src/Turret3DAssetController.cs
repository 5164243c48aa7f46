/*
 * Controls a turret's 3D asset. The turret top yaws toward 2D targets, and animations run by
 * setting bool parameters on the animator and polling its layer 1 state. If the asset has no
 * usable animator, animation requests report success immediately and the top swings idly back and
 * forth. currentAnimationId marks the animation that owns the animator, and the wait loops recheck
 * it so that a newer request makes an older coroutine stop and report false. The facing and
 * idle-rotation coroutines are kept in fields so a new facing request or leaving arena mode can
 * stop them. In arena mode a repair prop is loaded and shown while canRotateOnIdle is false.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Turret3DAssetController : BaseAssetController
{
	/// <summary>
	/// Turn rate of the turret top in degrees per unit of game time. At deltaTime 0.02 each frame
	/// turns 10 degrees.
	/// </summary>
	private const float ROTATION_SPEED = 500;
	public const string ACTION_LAYER_NAME = "ActionLayer";

    /// <summary>
    /// Kept so StopCoroutine can stop exactly this running instance.
    /// </summary>
    private IEnumerator currentFaceTowardsCoroutine;
    private IEnumerator currentRotateOnIdleCoroutine;
	
    public Transform turretTop;
    public Transform spawnPoint;
    public PrefabProxy decorationProxy;
    public Animator animator;
	public AnimationEventListener animationEventListener;

    /// <summary>
    /// Allows idle rotation; SetArenaModeActive sets it, and the repair prop is shown when it is
    /// false.
    /// </summary>
    private bool canRotateOnIdle;

	private float _animationSpeed = 1;

    private float animationSpeed
    {
        get
        {
            return this._animationSpeed;
        }
        set
        {
            // Setting it re-applies the time scale to the animator. RefreshAnimatorSpeed reads
            // only the time scale, not this multiplier.
            this._animationSpeed = value;
            this.RefreshAnimatorSpeed(Singleton<MiniGameRealTime>.instance.timeScale);
        }
    }

    private GameObject arenaRepairContainer;

    /// <summary>
    /// Bool parameter hashes for the four ids that have animator parameters; PlayAnimationCoroutine
    /// sets at most one of the three non-idle bools to true.
    /// </summary>
    protected static Dictionary<AnimationId, int> animationIdHashes = new Dictionary<AnimationId, int>
	{
        { AnimationId.attack, Animator.StringToHash("attackBool")},
        { AnimationId.idle, Animator.StringToHash("idleBool")},
        { AnimationId.rotate, Animator.StringToHash("rotateBool")},
        { AnimationId.skill, Animator.StringToHash("skillBool")}
	};

    /// <summary>
    /// Full-path state hashes of the form "ActionLayer.&lt;name&gt;_state", compared against the
    /// nameHash reported by animator layer 1.
    /// </summary>
    protected static Dictionary<AnimationId, int> animationStateHashes = new Dictionary<AnimationId, int>
	{
        { AnimationId.attack, Animator.StringToHash(Turret3DAssetController.ACTION_LAYER_NAME + ".attack_state")},
        { AnimationId.idle, Animator.StringToHash(Turret3DAssetController.ACTION_LAYER_NAME + ".idle_state")},
        { AnimationId.rotate, Animator.StringToHash(Turret3DAssetController.ACTION_LAYER_NAME + ".rotate_state")},
        { AnimationId.skill, Animator.StringToHash(Turret3DAssetController.ACTION_LAYER_NAME + ".skill_state")}
    };

    protected override void Awake()
    {
        base.Awake();
        transform.localScale = ASSET_GLOBAL_SCALE * Vector3.one;
        transform.localRotation = Quaternion.Euler(new Vector3(0, 90, -45));
        turretTop.localRotation = Quaternion.Euler(0, 90, 0);
        canRotateOnIdle = true;

        if (animator == null)
        {
            animator = GetComponentInChildren<Animator>();
        }
        // An animator without a controller cannot play anything, so it is treated as missing.
        if (animator != null && animator.runtimeAnimatorController == null)
        {
            animator = null;
        }
        // With no animator, idle swinging starts from wake.
        if(animator == null)
        {
            this.currentRotateOnIdleCoroutine = RotateOnIdle();
            this.StartCoroutine( this.currentRotateOnIdleCoroutine );
        }

        // Makes sure the animator's object has a listener, so animation events can reach the
        // callback set in PlayAnimationCoroutine. An existing listener is reused.
        if ( animationEventListener == null && animator != null )
        {
            animationEventListener = animator.gameObject.GetComponent<AnimationEventListener>();
            if ( animationEventListener == null )
            {
                animationEventListener = animator.gameObject.AddComponent<AnimationEventListener>();
            }
            else
            {
                Log.Debug( "There is already an AnimationEventListener attached to {0}", animator.gameObject.PathName() );
            }
        }

		// Only an animator needs time-scale updates.
		if(animator != null)
			Singleton<MiniGameRealTime>.instance.AddTimeScaleChangeReceiver(GetInstanceID(), RefreshAnimatorSpeed);
    }
    
	public void RefreshAnimatorSpeed(float timeScale)
	{
		if(this.animator == null)
			return;

		// The animator speed simply follows the game time scale.
		this.animator.speed = timeScale;
      }

    public override void FaceTowards(Vector2 targetPosition, Vector2 position2D)
    {
        Vector2 direction = (targetPosition - position2D).normalized;
        lastFacedDirection = direction;

        // Dividing y by sin 45° stretches it by about 1.414 before taking the angle. For example,
        // direction (0.7071, 0.7071) gives atan2(1, 0.7071) ≈ 54.7°, so the yaw becomes -54.7°.
        float angle3D = Mathf.Atan2(direction.y / Mathf.Sin(MathbEx.piOver4), direction.x);
        turretTop.localRotation = Quaternion.Euler(0, -angle3D * Mathf.Rad2Deg, 0);
    }

    public override void PlayAnimation(AnimationId animationId, System.Action<bool> animationFinishedCb, SWAnimationEvent eventInfo, 
        float maxDuration, bool forceAnimation)
	{        
		if(animator == null)
		{
            // Without an animator, both callbacks fire at once, with success true.
            if (animationFinishedCb != null) animationFinishedCb(true);
            if (eventInfo != null) eventInfo.cb();
            // Restarts idle swinging when it is allowed and not already running.
            if (canRotateOnIdle && currentRotateOnIdleCoroutine == null)
            {
                currentRotateOnIdleCoroutine = RotateOnIdle();
                StartCoroutine(currentRotateOnIdleCoroutine);
            }
			return;
		}

		StartCoroutine(PlayAnimationCoroutine(animationId, maxDuration, animationFinishedCb, eventInfo, forceAnimation));
	}

    private IEnumerator RotateOnIdle()
    {
        // Idle swinging begins only after 5 units of game time.
        yield return StartCoroutine(Singleton<MiniGameRealTime>.instance.Wait(5.0f));

        int lastDirection = 1;
        int lastRotation = 0;
        while (true)
        {
            // The integer Range excludes its maximum, so this picks 25–89 degrees. Adding the
            // previous amount swings past the start to the other side. For example, +40 followed
            // by (60+40)×-1 = -100 ends 60° on the opposite side.
            int rotation = UnityEngine.Random.Range(25, 90);
            Vector2 direction = RotateVector(turretTop.forward, (rotation + lastRotation) * lastDirection);
            lastRotation = rotation;
            lastDirection *= -1;
            currentFaceTowardsCoroutine = _FaceTowardsCoroutine(direction.normalized);
            yield return StartCoroutine(currentFaceTowardsCoroutine);

            // Pauses 3 to 5 units between swings.
            int waitFor = UnityEngine.Random.Range(3, 6);
            yield return StartCoroutine(Singleton<MiniGameRealTime>.instance.Wait(waitFor));
        }

    }

    /// <summary>
    /// Applies the standard 2D rotation to v's x and y, counterclockwise by the given degrees, and
    /// drops z. For example, (1,0) rotated by 90 becomes (0,1).
    /// </summary>
    private Vector2 RotateVector(Vector3 v, float degrees)
    {
        float sinus = Mathf.Sin(degrees * Mathf.Deg2Rad);
        float cosinus = Mathf.Cos(degrees * Mathf.Deg2Rad);

        float tx = v.x;
        float ty = v.y;

        return new Vector2( cosinus * tx - sinus * ty, sinus * tx + cosinus * ty);

    }



    private IEnumerator PlayAnimationCoroutine(AnimationId animationId, float maxDuration, System.Action<bool> animationFinishedCb,
        SWAnimationEvent eventInfo, bool forceAnimation)
	{
        if (currentAnimationId == animationId)
        {
            if (eventInfo != null || animationFinishedCb != null)
            {
                Log.Error("An animation with events or callbacks should not called more than once at the same time: {0} .. {1} ", 
                    currentAnimationId, gameObject.PathName());
            }
            yield break;
        }

        SWAnimationInfo currentAnimationInfo = animationsInfo[currentAnimationId];
        SWAnimationInfo newAnimationInfo = animationsInfo[animationId];

        // Forcing is ignored while a skill is playing, so a forced request cannot cut a skill
        // short.
        forceAnimation = forceAnimation && (currentAnimationId != AnimationId.skill);

        // A running non-looping animation yields only to a strictly higher priority unless the
        // request is forced.
        if (!forceAnimation && !currentAnimationInfo.doesLoop && currentAnimationInfo.priority >= newAnimationInfo.priority)
        {
            if (animationFinishedCb != null) animationFinishedCb(false);
            yield break;
        }

        currentAnimationId = animationId;

        int animationIdHash = animationIdHashes[animationId];

        // turn on current state
        // turn off all other states
        foreach (AnimationId id in animationIdHashes.Keys )
        {
            // Idle's bool is never written here, so requesting idle only clears the other three
            // bools.
            if (id == AnimationId.idle) { continue; }
            animator.SetBool( animationIdHashes[ id ], id == animationId );
        }
        
        // Looping animations return right after setting the bool, and no callback is invoked.
        if (newAnimationInfo.doesLoop) yield break;


        // prepare event listener
        int animationHash = animationStateHashes[animationId];
        System.Action animationEventCb = null;
        bool didInvokeCb = false;
        if ( eventInfo != null )
        {
            // A null callback is logged and the listener is cleared, so no stale callback from an
            // earlier animation can fire.
            if ( eventInfo.cb == null ) 
            {
                Log.Error( "eventInfo has a null cb!" );
                animationEventListener.cb = null;
            }
            else
            {
                // The wrapper records that the event fired, so the fallback after the animation
                // does not call it a second time.
                animationEventCb = () => { didInvokeCb = true; eventInfo.cb(); };
                animationEventListener.cb = animationEventCb;
            }
        }
        else
        {
            animationEventListener.cb = null;
        }


        // wait until animation starts or is interrupted (we could need to play another animation at the same time)
        while ( true )
        {
            // Waits until layer 1 enters the requested state, or until another request takes over.
            AnimatorStateInfo currentStateInfo = animator.GetCurrentAnimatorStateInfo( 1 );
            if ( currentStateInfo.nameHash == animationHash || currentAnimationId != animationId )
            {
                break;
            }
            yield return null;
        }

        if ( currentAnimationId != animationId )
        {
            if ( animationFinishedCb != null ) animationFinishedCb( false );
            yield break;
        }

        // Death progress is read from normalizedTime. The loop ends when it reaches 1 or stops
        // growing, for example 0.98 followed by 0.98, or a wrap to 0.02.
        if (currentAnimationId == AnimationId.death)
        {
            //die is a special case, because its a state and not a transition, so we cannot
            //use the wait untill transition
            float currentTime = -1;
            float lastTimeSeen = -1;

            while (true)
            {
                if (currentAnimationId != animationId)
                {
                    break;
                }

                AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(1);

                lastTimeSeen = currentTime;
                currentTime = stateInfo.normalizedTime;
                if (currentTime <= lastTimeSeen || currentTime >= 1)
                {
                    break;
                } 

                yield return null;
            }


        }
        else
        {

            while (true)
            {
                // Other animations count as finished once layer 1 leaves their state.
                AnimatorStateInfo currentStateInfo = animator.GetCurrentAnimatorStateInfo( 1 );
                if (currentStateInfo.nameHash != animationHash || currentAnimationId != animationId)
                {
                    break;
                }
                yield return null;
            }
        }

        if (currentAnimationId != animationId)
        {
            if ( animationFinishedCb != null ) animationFinishedCb( false );
        }
        else
        {
            // animating right now :)
            animationEventListener.cb = null;

            // the animation received the callback event (because it was small) 
            // so it will not receive the event by the eventlistener trigger!
            if (animationEventCb != null && !didInvokeCb)
            {
                // The event never fired, for example because the clip was too short to hit it, so
                // it runs here instead.
                eventInfo.cb();
            }

            if ( animationFinishedCb != null ) animationFinishedCb( true );

            // Resets the multiplier that may have been set for this animation.
            animationSpeed = 1;

            // Death keeps its id and bool set, so the turret stays in that state.
            if (currentAnimationId != AnimationId.death)
            {
                currentAnimationId = AnimationId.NONE;
                // Clears only this animation's bool.
                animator.SetBool(animationIdHash, false);

                if (newAnimationInfo.playIdleAfter)
                {
                    PlayAnimation(defaultAnimation, null, null, float.MaxValue, false);
                }
            }

        }
    }

	public override Vector3 GetRangeAttackSpawnPoint()
	{
		// World position that ranged attacks start from.
		return spawnPoint.position;
	}

	public override IEnumerator FaceTowardsCoroutine(Vector2 targetPosition2D, Vector2 position2D)
    {
        // A new facing request replaces both a running turn and idle swinging. Idle swinging is
        // restarted only by the animator-less PlayAnimation path.
        if ( currentFaceTowardsCoroutine != null )
        {
            StopCoroutine( currentFaceTowardsCoroutine );
        }

        if ( currentRotateOnIdleCoroutine != null )
        {
            StopCoroutine( currentRotateOnIdleCoroutine );
        }

        currentFaceTowardsCoroutine = currentRotateOnIdleCoroutine = null;

        Vector2 direction = (targetPosition2D - position2D).normalized;
        currentFaceTowardsCoroutine = _FaceTowardsCoroutine( direction );
        yield return StartCoroutine( currentFaceTowardsCoroutine );
    }

    private IEnumerator _FaceTowardsCoroutine( Vector2 direction)
    { 
        // Uses the same stretched-angle formula as FaceTowards, then maps the result into 0–360 to
        // match eulerAngles.y. For example, -54.7 becomes 305.3.
        float finalAngle3D = -Mathf.Atan2( direction.y / Mathf.Sin( MathbEx.piOver4 ), direction.x ) * Mathf.Rad2Deg;
        finalAngle3D = finalAngle3D < 0 ? finalAngle3D + 360 : finalAngle3D;
        
        // The sign of the z component of the cross product picks the turn direction toward the
        // target.
        float crossProd = Vector3.Cross( direction, turretTop.forward ).z;

        // Which direction to turn?
        float direcion = crossProd > 0 ? 1 : -1;

        while (true)
        {
            float currentAngle = turretTop.localRotation.eulerAngles.y;
            float deltaAngle = direcion * Singleton<MiniGameRealTime>.instance.deltaTime * ROTATION_SPEED;
            // Snaps to the final angle once the remaining difference is no larger than one step.
            // For example, at 85 with final 90 and a step of 10, it snaps to 90.
            if (Mathf.Abs(finalAngle3D - currentAngle) <= System.Math.Abs(deltaAngle))
            {
                turretTop.localRotation = Quaternion.Euler( 0, finalAngle3D, 0 );
                break;
            }

            turretTop.localRotation = Quaternion.Euler( 0, currentAngle + deltaAngle, 0 );
            yield return null;
        }

        // wait one more frame so everything can sync up
        yield return null;
    }

	public override void ConfigureArenaMode(Transform parent)
	{
		var assetId = ClientDataModel.current.arenaControlVarsDM.towerRepairAssetId;
		var assetDM = ClientDataModel.current.generalAssetsDM.TryGetValue(assetId);
		// If the tower-repair asset id is not in the general assets, it logs and creates nothing.
		if(assetDM == null)
		{
			Log.Warning("Turret3DAssetController: Could not load asset {0}", assetId);
			return;
		}

		// Creates an empty child with an identity local transform to host the loaded prop.
		var arenaModeGo = new GameObject();
		arenaModeGo.transform.parent        = parent;
		arenaModeGo.transform.localPosition = Vector3.zero;
		arenaModeGo.transform.localRotation = Quaternion.identity;
		arenaModeGo.transform.localScale    = Vector3.one;

		var proxy = arenaModeGo.AddComponent<PrefabProxy>();
		StartCoroutine(ConfigureArenaModeCoroutine(proxy, assetDM));
	}

	private IEnumerator ConfigureArenaModeCoroutine(PrefabProxy proxy, AssetScreenDM asset)
	{
		yield return StartCoroutine(proxy.ChangeAssetCoroutine(asset.assetName, asset.bundleId));

		// The loaded prefab becomes the repair container. Its visibility follows canRotateOnIdle,
		// which may have changed while loading.
		arenaRepairContainer = proxy.Prefab;

		if(arenaRepairContainer != null)
			arenaRepairContainer.SetActive(!canRotateOnIdle);
	}

	public override void SetArenaModeActive(bool active)
	{
		// Entering arena mode allows idle swinging and hides the prop. Leaving it shows the prop
		// and stops any turning below.
		canRotateOnIdle = active;
		
		if(arenaRepairContainer != null)
			arenaRepairContainer.SetActive(!active);

		if (!active)
		{
			if (currentFaceTowardsCoroutine != null)
			{
				StopCoroutine(currentFaceTowardsCoroutine);
				currentFaceTowardsCoroutine = null;
			}

			if (currentRotateOnIdleCoroutine != null)
			{
				StopCoroutine(currentRotateOnIdleCoroutine);
				currentRotateOnIdleCoroutine = null;
			}
		}
	}

	private void OnDestroy()
	{
		// Removes the receiver registered in Awake, using the same instance id.
		Singleton<MiniGameRealTime>.instance.RemoveTimeScaleChangeReceiver(GetInstanceID());
	}
}
