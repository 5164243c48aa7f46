/*
 * Represents one status on an entity as a GameObject of its own. StatusFactory adds this
 * component, fills in the target and applier, then calls Init. Init attaches the effect component
 * that matches the status's effect type and runs its Execute at once. Unity's later Start call
 * schedules self-destruction after the duration. OnDestroy removes the status from the entity's
 * statusList and destroys its asset, so destroying the GameObject is how a status ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public sealed class Status : MonoBehaviour
{
	/// <summary>
	/// Set by Init and read by Start, so Init must run before Unity calls Start; StatusFactory
	/// calls it right after AddComponent.
	/// </summary>
	[NonSerialized] public StatusDM datamodel;
	[NonSerialized] public InteracterEntity interacterEntity;
	[NonSerialized] public InteracterEntity applier;
	public IInteracterDM applierDM;
	public GameObject targetAsset;
	public EffectStatusComponent effect;

    private void Start()
	{
		// A negative duration skips the timer, so the status lasts until something else destroys
		// its GameObject.
		if (datamodel.duration >= 0.0f)
		{
			StartCoroutine(SelfDestroyCoroutine(datamodel.duration));
		}

        // A hero with an attack damage status also gets a counter object, created with the same
        // duration and the Stack configuration.
        if (datamodel.effect.effectType == EffectType.ATTACK_DAMAGE_STATUS && interacterEntity is HeroEntity)
        {
            DisposableSingleton<SkillFactory>.instance.CreateCounterGameObject(interacterEntity, datamodel.duration, SkillEffectTimerController.ConfigureType.Stack);
        }
    }

    private IEnumerator SelfDestroyCoroutine(float duration)
	{
		// Waits on MiniGameRealTime's clock. Destroying the GameObject afterwards triggers the
		// OnDestroy cleanup below.
		yield return StartCoroutine(MiniGameRealTime.instance.Wait(duration));
		Destroy(gameObject);
	}
	
	private void OnDestroy()
	{
		// Keeps the entity's list in step however the status ends. After
		// StatusFactory.RemoveStatus has already removed it, this Remove simply finds nothing.
		interacterEntity.statusList.Remove(this);

		Destroy(targetAsset);
	}

	public void Init(StatusDM statusDM)
	{
		datamodel = statusDM;
        // effect is null for an unmapped effect type; then nothing is executed and the status only
        // runs its timer.
        effect = AttachEffectComponent();
        if (effect != null)
        {
            effect.Execute();
        }
	}

	private EffectStatusComponent AttachEffectComponent()
	{
		EffectStatusComponent statusIdObj = null;

		switch (datamodel.effect.effectType)
		{
            case EffectType.DASH_STATUS:
                statusIdObj = gameObject.AddComponent<DashEffectStatusComponent>();
                break;
            case EffectType.DOT_STATUS:
                statusIdObj = gameObject.AddComponent<DotEffectStatusComponent>();
                break;
            case EffectType.FROZEN_STATUS:
                statusIdObj = gameObject.AddComponent<FrozenEffectStatusComponent>();
                break;
            case EffectType.ATTACK_DAMAGE_STATUS:
                statusIdObj = gameObject.AddComponent<AttackDamageEffectStatusComponent>();
                break;
            case EffectType.ATTACK_SPEED_STATUS:
                statusIdObj = gameObject.AddComponent<AttackSpeedEffectStatusComponent>();
                break;
            case EffectType.MOVEMENT_SPEED_STATUS:
                statusIdObj = gameObject.AddComponent<MovementSpeedEffectStatusComponent>();
                break;
            case EffectType.ATTACK_RANGE_STATUS:
                statusIdObj = gameObject.AddComponent<AttackRangeEffectStatusComponent>();
                break;
            case EffectType.DAMAGE_RECEIVED_FACTOR_STATUS:
                statusIdObj = gameObject.AddComponent<DamageReceivedFactorEffectStatusComponent>();
                break;
            case EffectType.STUN_STATUS:
                statusIdObj = gameObject.AddComponent<StunEffectStatusComponent>();
                break;
            case EffectType.EXPLOSIVE_DEATH_STATUS:
                statusIdObj = gameObject.AddComponent<ExplosiveDeathEffectStatusComponent>();
                break;
            case EffectType.HP_MODIFY_STATUS:
                statusIdObj = gameObject.AddComponent<HpModifyEffectStatusComponent>();
                break;
            case EffectType.COIN_DROP_STATUS:
                statusIdObj = gameObject.AddComponent<CoinDropEffectStatusComponent>();
                break;
            case EffectType.APPLY_STATUS_IN_RANGE_STATUS:
                statusIdObj = gameObject.AddComponent<ApplyStatusToAlliesInRangeEffectStatusComponent>();
                break;
            case EffectType.INVINCIBLE_STATUS:
                statusIdObj = gameObject.AddComponent<InvincibleEffectStatusComponent>();
                break;
            case EffectType.UNTARGETABLE_STATUS:
                statusIdObj = gameObject.AddComponent<UntargetableEffectStatusComponent>();
                break;
            case EffectType.IGNORE_ENEMIES_STATUS:
                statusIdObj = gameObject.AddComponent<IgnoreEnemiesEffectStatusComponent>();
                break;
            case EffectType.DEATH_MARK_COUNTDOWN_STATUS:
                statusIdObj = gameObject.AddComponent<DeathMarkCountdownEffectStatusComponent>();
                break;
            case EffectType.DEATH_MARK_DOT_STATUS:
                // Death mark damage over time reuses the same component as DOT_STATUS.
                statusIdObj = gameObject.AddComponent<DotEffectStatusComponent>();
                break;
            case EffectType.STANCE_CHANGE_STATUS:
                statusIdObj = gameObject.AddComponent<StanceChangeEffectStatusComponent>();
                break;
            default:
				// An unknown type leaves statusIdObj null, so the method returns null and the
				// status has no behaviour.
				Log.Warning("EFFECT TYPE NOT FOUND:{0}", datamodel.effect.effectType);
				break;
		}

		if (statusIdObj == null)
		{
			return null;
		}

        // The back-reference is set before Init because effect components such as
        // MovementSpeedEffectStatusComponent read status.datamodel through it.
        statusIdObj.status = this;
        statusIdObj.Init();

		return statusIdObj;
	}
}
