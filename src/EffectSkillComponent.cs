using System;
using System.Collections;
using UnityEngine;

/**
 * An effect will be a modular entity in charge of applying specific extra logic
 * to an entity as a result of a SKILL (like a buff, damage , heal, etc...)
 * each skill component will also have (or share...) the specific prefabs 
 * needed to ilustrate this effect.
 *
 * Also, each effect will have a trigger time associated, so when the use
 * skill component starts, if the delay-time is > 0, the effect as a delayed execution.
 *
 * This allows buffs to have a start time and a time in wich the bos affecting it
 * will have the new status (this time can change also)
 *
 **/

public class EffectSkillComponent : SkillComponent{
	[NonSerialized]public EffectDM effectDatamodel;

	private Vector3 targetPos;

	public Action<EffectSkillComponent> onExecuted;

	public EffectSkillComponent(){
	}

	/// <summary>
	/// Determines if skill should be applied over target or not.
	/// </summary>
	/// <returns><c>true</c> if this instance can apply effect to target the specified scopeTeam applierTeam targetTeam defaultScope; otherwise, <c>false</c>.</returns>
	/// <param name="scopeTeam">Scope team.</param>
	/// <param name="applierTeam">Applier team.</param>
	/// <param name="targetTeam">Target team.</param>
	/// <param name="defaultScope">Default scope.</param>
	public static bool CanApplyEffectToTarget(SkillScopeTeam scopeTeam, Entity.TEAM applierTeam, Entity.TEAM targetTeam, SkillScopeTeam defaultScope){
		// NONE means the default scope decides. OPPOSITE_TEAM applies only between PLAYER and
		// ENEMY, so any other team never matches. A scope value not handled here returns false.
		var apply = false;
		if(scopeTeam == SkillScopeTeam.NONE && defaultScope == SkillScopeTeam.OPPOSITE_TEAM || scopeTeam == SkillScopeTeam.OPPOSITE_TEAM){
			apply = (applierTeam == Entity.TEAM.PLAYER && targetTeam == Entity.TEAM.ENEMY) || (applierTeam == Entity.TEAM.ENEMY && targetTeam == Entity.TEAM.PLAYER);
		}else if(scopeTeam == SkillScopeTeam.NONE && defaultScope == SkillScopeTeam.SELF_TEAM || scopeTeam == SkillScopeTeam.SELF_TEAM){
			apply = (applierTeam == targetTeam);
		}else if(scopeTeam == SkillScopeTeam.NONE && defaultScope == SkillScopeTeam.ALL || scopeTeam == SkillScopeTeam.ALL){
			apply = true;
		}
		return apply;
	}

	/// <summary>
	/// The sign of the amount picks the default team. A positive quantity or a percentage above 1
	/// counts as a buff for own team, and a negative quantity or a percentage below 1 counts as a
	/// debuff for the opposite team. A quantity of 0 or a percentage of exactly 1 never applies.
	/// </summary>
	public static bool CanApplyEffectToTarget(SkillScopeTeam scopeTeam, Entity.TEAM applierTeam, Entity.TEAM targetTeam, AmountDM amount){
		if((amount.amountType == AmountType.QUANTITY && amount.value > 0) || (amount.amountType == AmountType.PERCENTAGE && amount.value > 1)){
			return CanApplyEffectToTarget(scopeTeam, applierTeam, targetTeam, SkillScopeTeam.SELF_TEAM);
		}else if((amount.amountType == AmountType.QUANTITY && amount.value < 0) || (amount.amountType == AmountType.PERCENTAGE && amount.value < 1)){
			return CanApplyEffectToTarget(scopeTeam, applierTeam, targetTeam, SkillScopeTeam.OPPOSITE_TEAM);
		}
		return false;
	}

	/// <summary>
	/// Tries to avoid Skill Effect
	/// </summary>
	/// <returns><c>true</c>, if skill effect was avoided, <c>false</c> otherwise.</returns>
	/// <param name="targetEntity">Target entity.</param>
	protected bool TryAvoidSkillEffect(Entity targetEntity){
		var targetCharacter = targetEntity as CharacterEntity;
		if(targetCharacter != null){
			// Dodge is compared with Random.value in [0,1], so a dodge of 0.25 evades about a
			// quarter of the time. Undodgeable effects skip the roll, and non-characters never
			// dodge.
			if(!effectDatamodel.undodgeable && targetCharacter.dodge > 0f && UnityEngine.Random.value < targetCharacter.dodge){
				targetCharacter.ManageEvadedAttack(skill.interacterEntity);
				return true;
			}
			return false;
		}else{
			return false;
		}
	}

	protected StatusDM GetStatusByIndex(int index){
		// A null entry is logged and returned. An out-of-range index throws.
		if(effectDatamodel.statusList[index] == null){
			Log.Error("ERROR: STATUS INDEX {0} IS NULL", index);
		}

		return effectDatamodel.statusList[index];
	}


	private IEnumerator ExecuteScopeForGlobalSkill(AnimDurationGetter animData){
		// -1 means the animation duration is not known yet, so the coroutine polls every frame
		// until it is set.
		while(animData.TotalAnimDuration == -1){
			yield return null;
		}
		var animDuration = animData.TotalAnimDuration;
		yield return StartCoroutine(MiniGameRealTime.instance.Wait(animDuration));
		ExcecuteScope();
	}

	/// <summary>
	/// Excecute the specified effect.
	/// </summary>
	public virtual void Excecute()
	{
		// Play generic sound for this effect
		PlayEffectSound();

		CreateSelfPrefab();
		// The scope runs only after the location prefab has loaded, or at once with null when
		// there is none. Completion is reported right away, even when a global scope defers its
		// targets until the animation has ended.
		CreateLocationPrefab((PrefabProxy prefabProxy) => {
			//Global skills in general will play animation on location prefab. In that case we want them to wait to finish
			//In this case, we check for prefabs with animations and wait for it to finish before untargeting the global skill.
			var ExecuteInMethod = true;

			if(skill.scope is GlobalScopeSkillComponent && prefabProxy != null && prefabProxy.Prefab != null){
				AnimDurationGetter animData = prefabProxy.Prefab.GetComponent<AnimDurationGetter>();
				if (animData != null) {
					ExecuteInMethod = false;
					StartCoroutine(ExecuteScopeForGlobalSkill(animData));
				}
			}
			if(ExecuteInMethod){
				ExcecuteScope();
			}
			NotifyExecutionCompleted();
		});
	}

	private void PlayEffectSound ()
	{
		PlaySoundAsset (SoundAssetStart.ON_FIRE);
	}

	public void PlaySoundAsset(SoundAssetStart s)
	{
		if (effectDatamodel.asset == null)
			return;
		// Every sound entry whose start type matches is played, so several sounds can play for one
		// trigger.
		foreach (SoundAssetDM sad in effectDatamodel.asset.soundAssetList) {
			if (sad.soundAssetStart == s)
				Singleton<AudioFactory>.instance.LoadAndPLayAudio (sad);
		}
	}

	protected virtual void CreateSelfPrefab(){
		if(effectDatamodel.asset != null && !String.IsNullOrEmpty(effectDatamodel.asset.selfAssetName)){
			var assetFactory = Singleton<AssetFactory>.instance;
			assetFactory.LoadAsset(new AssetFactory.AssetFactoryParams{
				assetName = effectDatamodel.asset.selfAssetName,
				bundleId = effectDatamodel.asset.selfBundleId,
				parent = skill.interacterEntity.entityPrefabBehaviour.particlesContainer.transform,
				usePrefabTransform = true,
			});
		}
	}

	protected virtual void CreateLocationPrefab(Action<PrefabProxy> cb){
		if(effectDatamodel.asset != null && !String.IsNullOrEmpty(effectDatamodel.asset.locationAssetName)){

			var assetFactory = Singleton<AssetFactory>.instance;
			assetFactory.LoadAsset(new AssetFactory.AssetFactoryParams{
				assetName = effectDatamodel.asset.locationAssetName,
				bundleId = effectDatamodel.asset.locationBundleId,
				parent = DisposableSingleton<MissionController>.instance.particlesContainer,
				usePrefabTransform = true,
			}, (PrefabProxy prefabProxy) => {
				GameObject gameObject = prefabProxy.gameObject;

				//particles prefab positions depends on scope position
				if(skill.scope is MousePositionScopeSkillComponent){
					MousePositionScopeSkillComponent scopeMouse = skill.scope as MousePositionScopeSkillComponent;
					// The mouse scope centre is used unchanged. The area and self scopes go
					// through GetEntityPosition3D.
					gameObject.transform.position = scopeMouse.center;
				}
				else if(skill.scope is AreaScopeSkillComponent){
					AreaScopeSkillComponent scopeArea = skill.scope as AreaScopeSkillComponent;
					gameObject.transform.position = VectorUtils.GetEntityPosition3D(scopeArea.center);
				}
				else if(skill.scope is GlobalScopeSkillComponent){
					gameObject.transform.position = new Vector3(0, 0, 0);
				}
				else if(skill.scope is SelfScopeSkillComponent){
					gameObject.transform.position = VectorUtils.GetEntityPosition3D(skill.interacterEntity.position2D);
				}
				else if(skill.skillParams != null){
					gameObject.transform.position = VectorUtils.GetEntityPosition3D(skill.skillParams.GetPosition());
				}
				else if(skill.interacterEntity != null && skill.interacterEntity.targetCharacter != null){
					gameObject.transform.position = skill.interacterEntity.targetCharacter.transform.position;
				}
				else{
					Log.Warning("TARGET CHARACTER NOT FOUND ...");
				}

				cb(prefabProxy);
			});
		}else{
			// With no location asset the callback still runs, so the effect still executes.
			cb(null);
		}
	}

	public void PreExcecute()
	{
		// Generate random position for area scope (Effect Skills)
		if(skill.datamodel.scope != null && skill.datamodel.scope.skillScopeType == SkillScopeType.RANDOM_AREA){
			(skill.scope as RandomPositionAreaScopeSkillComponent).SetNewRandomPosition();
		}

		// Spawn delayed Skill Area Attack Visualizer in minigame and editor tool
		if(DebugController.areMiniGameAreaAttackHelpersActive){
			var scopeVisualizer = skill.scope as AreaScopeSkillComponent;
			if(scopeVisualizer != null){
				// The visualizer appears after the effect delay and stays for one real-time
				// second.
				StartCoroutine(ShowDelayedVisualizer(scopeVisualizer, effectDatamodel.delaySeconds));
			}
		}

		// Spawn init prefabs
		CreateInitPrefab();

		// Play specific effect sound
		PlayOnStartSound();


	}

	private IEnumerator ShowDelayedVisualizer(AreaScopeSkillComponent scopeVisualizer, float delay){
		yield return StartCoroutine(MiniGameRealTime.instance.Wait(delay));
		scopeVisualizer.ShowTimedVisualizer(1.0f);
	}

	private void PlayOnStartSound ()
	{
		PlaySoundAsset (SoundAssetStart.ON_START);	
	}

	/// <summary>
	/// Creates the initialize prefab.
	/// </summary>
	protected void CreateInitPrefab(){
		if(effectDatamodel.asset != null && !String.IsNullOrEmpty(effectDatamodel.asset.initAssetName)){
			var assetFactory = Singleton<AssetFactory>.instance;
			assetFactory.LoadAsset(new AssetFactory.AssetFactoryParams{
				assetName = effectDatamodel.asset.initAssetName,
				bundleId = effectDatamodel.asset.initBundleId,
				parent = skill.interacterEntity.entityPrefabBehaviour.particlesContainer.transform,
				usePrefabTransform = true
			});
		}
	}

	

	/// <summary>
	/// Excecutes the scope. two kind of scopes:
	/// Target Scopes
	/// Value or behaviour modifier
	/// </summary>
	protected void ExcecuteScope()
	{
		// A skill without a scope, or an effect that changes skill energy, runs once with a null
		// target.
		if(skill.datamodel.scope == null)
		{
			ExcecuteScopeTarget(null);
			return;
		}

		if(effectDatamodel.effectType == EffectType.MODIFY_SKILL_ENERGY)
		{
			ExcecuteScopeTarget(null);
			return;
		}

		switch(skill.datamodel.scope.skillScopeType)
		{
		// Soft currency and exp scopes do nothing here.
		case SkillScopeType.MINIGAME_VALUE_SOFT_CURRENCY:
			break;
		case SkillScopeType.TARGET_EXPLOSION:
		case SkillScopeType.MINIGAME_VALUE_CREDITS:
		case SkillScopeType.MINIGAME_VALUE_LIVES:
		case SkillScopeType.MINIGAME_VALUE_ARENA_TIMER:
			ExcecuteScopeType();
			break;

		case SkillScopeType.MOUSE_POS:
			ExcecuteScopeTarget(null);
			break;
		case SkillScopeType.MINIGAME_VALUE_EXP:
			break;
		default:
			if(effectDatamodel.effectType == EffectType.APPLY_STATUS_ON_LOCATION)
				ExcecuteScopeType();
			else if(
				skill.datamodel.scope.skillScopeType == SkillScopeType.RANDOM_AREA && 
				(effectDatamodel.effectType == EffectType.CREATE_ENEMY_ENTITY || effectDatamodel.effectType == EffectType.CREATE_SPAWN_ENTITY))
			{
				ExcecuteScopeTarget(null);
			}
			else
			{
				if(skill.scope == null || skill.scope.entityList == null){
					Log.Warning("Skill scope or entitylist from skill scope are null. SkillId: {0}", skill.datamodel.id);
				}else{
					foreach(Entity e in skill.scope.entityList){
						ExcecuteScopeTarget(e);
					}
				}
			}
			break;
		}
	}

	public virtual void ExcecuteScopeTarget(Entity e)
	{
		// The target asset is attached to e, so it is skipped when e is null.
		if(e != null && effectDatamodel.asset != null && !String.IsNullOrEmpty(effectDatamodel.asset.targetAssetName)){
			var assetFactory = Singleton<AssetFactory>.instance;
			assetFactory.LoadAsset(new AssetFactory.AssetFactoryParams{
				assetName = effectDatamodel.asset.targetAssetName,
				bundleId = effectDatamodel.asset.targetBundleId,
				parent = e.entityPrefabBehaviour.particlesContainer.transform,
				usePrefabTransform = true
			});
		}

	}

	protected int TransformValueUsingAmounts(int value)
	{
		var float_value = (float) value;
		float_value = TransformValueUsingAmounts(float_value);
		// The cast to int truncates toward zero, so 7.9 becomes 7 and -7.9 becomes -7.
		return (int)float_value;
	}

	protected float TransformValueUsingAmounts(float value)
	{
		// Amounts are applied in list order. Starting from 10, with +5 then x2 the result is 30,
		// but with x2 then +5 it is 25.
		foreach(AmountDM amount in effectDatamodel.amountList){
			//PROBLEM: THE ORDER OF PERCENTAAGE AND QUANTITIES CHANGE DEPENDING ON THE ORDER IN WHICH THE TRANSFORMATIONS ARE POSITIONED IN THE XML

			if(amount.amountType == AmountType.QUANTITY){
				value += amount.value;
			}else if(amount.amountType == AmountType.PERCENTAGE){
				value *= amount.value;
			}else{
				Log.Warning("WARNING: AMOUNT DEFINITION TYPE IS WAS SET TO NONE, NO VALUE CALCULATED");
			}
		}

		return value;
	}
	protected void NotifyExecutionCompleted(){
		if(onExecuted != null){
			onExecuted(this);
		}
	}


	public virtual void ExcecuteScopeValue(ref float value){}

	public virtual void ExcecuteScopeType(){}
}
