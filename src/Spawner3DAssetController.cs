/*
 * Drives the animator of a spawner's 3D asset. On wake it scales and tilts the asset and
 * subscribes to game time-scale changes. PlayAnimation fires a trigger named after the animation
 * id. For non-looping animations, a coroutine then waits for the clip to end, reports the result
 * and can fall back to the default animation. The animator's speed is set to a local multiplier
 * times the shared time scale, and it is refreshed whenever either one changes. In arena mode a
 * repair prop is loaded under a given parent and is shown only while arena mode is inactive.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Spawner3DAssetController : BaseAssetController
{
    private const string BASE_LAYER_NAME = "Base Layer";
    public PrefabProxy decorationProxy;
    public Transform[] exitPoints;

    private Animator animator;
    private GameObject arenaRepairContainer;
    /// <summary>
    /// Remembers the requested repair-prop visibility, so the prop still gets the right state if it
    /// finishes loading after SetArenaModeActive ran.
    /// </summary>
    private bool showRepair = false;

    private float _animationSpeed = 1;
    
    private float animationSpeed 
	{ 
		get
		{
			return this._animationSpeed;
		}
		set 
		{
			// Saving the outgoing value lets ResumeAnimations restore it. For example, at speed 1
			// PauseAnimations stores 1 and sets 0, and ResumeAnimations then sets 1 again.
			this.prevAnimationSpeed = this._animationSpeed;
			this._animationSpeed = value;
			this.RefreshAnimatorSpeed(Singleton<MiniGameRealTime>.instance.timeScale);
		}
	}

    /// <summary>
    /// Holds the value from before the latest animationSpeed assignment; only ResumeAnimations
    /// reads it.
    /// </summary>
    private float prevAnimationSpeed = 0;

    protected override void Awake()
    {
        base.Awake();
        transform.localScale = ASSET_GLOBAL_SCALE * Vector3.one;
        transform.localRotation = Quaternion.Euler(new Vector3(0, 90, -45));

        animator = GetComponentInChildren<Animator>();        
		// Registered under this instance's id, and OnDestroy removes it with the same id.
		Singleton<MiniGameRealTime>.instance.AddTimeScaleChangeReceiver(GetInstanceID(), RefreshAnimatorSpeed);
    }

	private void OnDestroy()
	{
		Singleton<MiniGameRealTime>.instance.RemoveTimeScaleChangeReceiver(GetInstanceID() );
	}
    
    public void PauseAnimations()
    {        
        this.animationSpeed = 0;
    }

    public void ResumeAnimations()
    {
        this.animationSpeed = prevAnimationSpeed;
    }

	public void RefreshAnimatorSpeed(float timeScale)
	{
		if(this.animator == null)
			return;

		// Example: a clip stretched to multiplier 2 under time scale 0.5 gives an animator speed
		// of 1.
		this.animator.speed = this.animationSpeed * timeScale;
	}

	public override void PlayAnimation(AnimationId animationId, System.Action<bool> animationFinishedCb, SWAnimationEvent eventInfo, 
        float maxDuration, bool forceAnimation)
	{
        // The flag is only logged; the priority check below still applies to this call.
        if(forceAnimation)
        {
            Log.Error("forceAnimation not suported... " + this.gameObject.PathName());
        }
		StartCoroutine(PlayAnimationCoroutine(animationId, maxDuration, animationFinishedCb, eventInfo, forceAnimation));
	}
    
    private IEnumerator PlayAnimationCoroutine(AnimationId animationId, float maxDuration, System.Action<bool> animationFinishedCb,
        SWAnimationEvent eventInfo, bool forceAnimation)
	{
        if(this.animator == null)
        {
            Log.Error("Animator is null:  " + this.gameObject.PathName());
            yield break;
        }

        // A repeat request for the running id is dropped, and its callbacks are never invoked.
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
        string animationName = animationId.ToString();

        // A running non-looping animation gives way only to a strictly higher priority; otherwise
        // the caller hears false at once. A looping current animation can always be replaced.
        if (!currentAnimationInfo.doesLoop && currentAnimationInfo.priority >= newAnimationInfo.priority)
        {
            if (animationFinishedCb != null) animationFinishedCb(false);
            yield break;
        }

        currentAnimationId = animationId;
		this.RefreshAnimatorSpeed(Singleton<MiniGameRealTime>.instance.timeScale);
		// Triggers are named after the id with "Trigger" appended, for example "idleTrigger".
		this.animator.SetTrigger(animationName + "Trigger");
        //used by spawn points 
        if(newAnimationInfo.doesLoop)   yield break;

        // Polls layer 0 until it enters the state named "Base Layer.<id>_state".
        int animationHash = Animator.StringToHash(BASE_LAYER_NAME + "." + animationName + "_state");
        while(this.animator.GetCurrentAnimatorStateInfo(0).nameHash != animationHash)
        {
            yield return null;
        }

        // wait for the transition to take place :)
        yield return null;

        // get new animation duration because of speed
        AnimationInfo[] clipsInfo = this.animator.GetCurrentAnimationClipState(0);
        // Reads the length of the first clip in the state that is now current.
        float animationDuration = clipsInfo[0].clip.length;

        // Speeds up clips that would overrun the limit. A 3 s clip with maxDuration 1.5 sets the
        // multiplier to 2.
        if (animationDuration > maxDuration)
        {
            animationSpeed = animationDuration / maxDuration;
        }

        // Dividing by animator.speed, which includes the multiplier, gives the real play time. In
        // the example above the clip ends after 1.5 s at time scale 1.
        float endTime = Singleton<MiniGameRealTime>.instance.time + (animationDuration / animator.speed);

        // Another PlayAnimation call may have taken over during the waits. In that case this one
        // reports false.
        if (currentAnimationId != animationId)
        {
            if (animationFinishedCb != null) animationFinishedCb(false);
            yield break;
        }
        
        while (endTime >= Singleton<MiniGameRealTime>.instance.time)
        {
            yield return null;
        }

        if (animationFinishedCb != null) animationFinishedCb(true);

        // Resets the multiplier and clears the current id, so the next request passes the priority
        // check.
        animationSpeed = 1;        
        currentAnimationId = AnimationId.NONE;

        if(newAnimationInfo.playIdleAfter)
        {
            // Replays the default animation with no callbacks and no duration cap.
            PlayAnimation(defaultAnimation, null, null, float.MaxValue, false);
        }
	}

	/// <summary>
	/// The spawner never rotates toward targets.
	/// </summary>
	public override void FaceTowards(Vector2 targetPosition, Vector2 position2D) { }

	/// <summary>
	/// Only waits a single frame.
	/// </summary>
	public override IEnumerator FaceTowardsCoroutine(Vector2 targetPosition2D, Vector2 position2D) { yield return null; }

    public override Vector3 GetRangeAttackSpawnPoint()
	{
		// No dedicated spawn point exists; this returns the world origin.
		return Vector3.zero;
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
		
		// The loaded prefab becomes the repair container. Its visibility comes from showRepair
		// because arena mode may have changed while loading.
		arenaRepairContainer = proxy.Prefab;
		
		if(arenaRepairContainer != null)
			arenaRepairContainer.SetActive(showRepair);
	}

	public override void SetArenaModeActive(bool active)
	{
		// The repair prop is shown only while arena mode is inactive.
		showRepair = !active;
		
		if(arenaRepairContainer != null)
			arenaRepairContainer.SetActive(!active);
	}
}
