/*
 * Assembles and runs a data-driven skill. Init reads the SkillDM and adds to the same GameObject
 * one component per effect, plus a trigger, a scope and an apply method. Each of these components
 * gets a back-reference to this Skill before its own Init runs. The apply method handles input,
 * and Execute forwards to the manual trigger for skills that are fired on demand. The components
 * read shared state from here, such as interacterEntity, casterTeam and skillParams.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public sealed class Skill : MonoBehaviour
{
    /// <summary>
    /// The entity that owns the skill; it may be null, as for a consumable, which
    /// ApplyStatusEffectSkillComponent handles separately.
    /// </summary>
    public InteracterEntity interacterEntity;
    public IInteracterDM interacterDM;
    /// <summary>
    /// Holds only the effects whose type had a matching component, filled in by Init.
    /// </summary>
    public List<EffectSkillComponent> effectList;
    public TriggerSkillComponent trigger;
    public ScopeSkillComponent scope;
    public ApplyMethodComponent applyMethod;
    /// <summary>
    /// NonSerialized keeps Unity from saving the datamodel with the scene or prefab, so it has to
    /// be set through Init(SkillDM) at runtime.
    /// </summary>
    [NonSerialized]
    public SkillDM datamodel;

    /// <summary>
    /// The target chosen at cast time; DoubleTapApplyMethodComponent sets it to the tapped position
    /// before calling Execute.
    /// </summary>
    public SkillParams skillParams;

    /// <summary>
    /// NONE means no explicit team; ApplyStatusEffectSkillComponent then derives a team from the
    /// interacter.
    /// </summary>
    public Entity.TEAM casterTeam = Entity.TEAM.NONE;

    /// <summary>
    /// Returns null for any trigger that is not a ManualTriggerSkillComponent, including a null
    /// trigger.
    /// </summary>
    public ManualTriggerSkillComponent manualTrigger {
        get {
            if (trigger is ManualTriggerSkillComponent) {
                return trigger as ManualTriggerSkillComponent;
            }
            else {
                return null;
            }
        }
    }

    /// <summary>
    /// Only manually triggered skills can be executed this way. MANUAL, BEGIN_MISSION, END_MISSION
    /// and ONSPAWN all get a manual trigger; for any other trigger this logs a warning and does
    /// nothing.
    /// </summary>
    public void Execute() {
        if (manualTrigger == null) {
            Log.Warning("THERE IS NOT A MANUAL TRIGGER IN THIS SKILL, CAN NOT EXCECUTE. SkillId: {0}, scopeId: {1}, scopeType", datamodel.id, datamodel.skillScopeId, datamodel.scope.skillScopeType);
            return;
        }
        manualTrigger.Execute();
    }

    /// <summary>
    /// The datamodel must be set before the parameterless Init, which reads it throughout.
    /// </summary>
    public void Init(SkillDM a_skillDM) {
        datamodel = a_skillDM;
        Init();
    }

    /// <summary>
    /// Each call adds fresh components with AddComponent, so calling Init again on the same object
    /// adds a second set. The fields point to the new set, but the earlier components stay
    /// attached.
    /// </summary>
    public void Init() {
        effectList = AttachEffectsComponents();
        trigger = AttachTriggerComponent();
        scope = AttachScopeComponent();
        applyMethod = AttachApplyMethodComponent();
    }

    /// <summary>
    /// Each effect entry maps to one component type. An unknown type is logged and skipped, so
    /// effectList can be shorter than datamodel.effectList and the two lists' indices need not
    /// match.
    /// </summary>
    private List<EffectSkillComponent> AttachEffectsComponents() {
        List<EffectSkillComponent> generatedEffectsComponents = new List<EffectSkillComponent>();
        foreach (EffectDM effectDM in datamodel.effectList) {
            EffectSkillComponent effectComponent = null;
            switch (effectDM.effectType) {
                case EffectType.HEAL: {
                        effectComponent = gameObject.AddComponent<HealEffectSkillComponent>();
                        break;
                    }
                case EffectType.ATTACK: {
                        effectComponent = gameObject.AddComponent<AttackEffectSkillComponent>();
                        break;
                    }
                case EffectType.APPLY_STATUS: {
                        effectComponent = gameObject.AddComponent<ApplyStatusEffectSkillComponent>();
                        break;
                    }
                case EffectType.APPLY_STATUS_ON_LOCATION: {
                        effectComponent = gameObject.AddComponent<ApplyStatusOnLocationEffectSkillComponent>();
                        break;
                    }
                case EffectType.DASH: {
                        effectComponent = gameObject.AddComponent<DashEffectSkillComponent>();
                        break;
                    }
                case EffectType.FLY_ATTACK: {
                        effectComponent = gameObject.AddComponent<FlyAttackEffectSkillComponent>();
                        break;
                    }
                case EffectType.TYPE_ATTACK: {
                        effectComponent = gameObject.AddComponent<TypeAttackEffectSkillComponent>();
                        break;
                    }
                case EffectType.TRIGGERED_TYPE_ATTACK: {
                        effectComponent = gameObject.AddComponent<TriggeredTypeAttackEffectSkillComponent>();
                        break;
                    }
                case EffectType.TRIGGERED_TYPE_APPLY_STATUS: {
                        effectComponent = gameObject.AddComponent<TriggeredApplyStatusEffectSkillComponent>();
                        break;
                    }
                case EffectType.TRIGGERED_CREATE_SPAWN_ENTITY:
                    {
                        effectComponent = gameObject.AddComponent<TriggeredCreateSpawnEntity>();
                        break;
                    }
				case EffectType.MODIFY_MINIGAME_VALUE: {
						effectComponent = gameObject.AddComponent<ModifyMinigameValueEffectSkillComponent>();
						break;
					}
				case EffectType.MODIFY_SKILL_ENERGY: {
						effectComponent = gameObject.AddComponent<ModifySkillEnergyEffectSkillComponent>();
						break;
					}
				case EffectType.CREATE_SPAWN_ENTITY: {
						effectComponent = gameObject.AddComponent<CreateSpawnEntityEffectSkillComponent>();
						break;
					}
                case EffectType.CREATE_ENEMY_ENTITY:
                    {
                        effectComponent = gameObject.AddComponent<CreateEnemyEntityEffectSkillComponent>();
                        break;
                    }
				case EffectType.DRONE_ENTITY:
					{
						effectComponent = gameObject.AddComponent<DroneEntityEffectSkillComponent>();
						break;
					}
				default: {
                        Log.Warning(this, "Creating skill effect without skillEffectComponent because is not defined: {0}.{1} -> {2}", datamodel.id, effectDM.id, effectDM.effectType.ToString());
                        break;
                    }
            }
            if (effectComponent == null) {
                continue;
            }
            generatedEffectsComponents.Add(effectComponent);
            // The skill and the effect datamodel are assigned before Init, so both are available
            // when Init runs.
            effectComponent.skill = this;
            effectComponent.effectDatamodel = effectDM;
            effectComponent.Init();
        }
        return generatedEffectsComponents;
    }

    /// <summary>
    /// Several trigger types share ManualTriggerSkillComponent, while ONHIT, HP_BASED, TIME_BASED
    /// and ONBATTLE each get their own component. An unknown type logs a warning and leaves the
    /// trigger null, and then no Init is called.
    /// </summary>
    private TriggerSkillComponent AttachTriggerComponent() {
        TriggerSkillComponent triggerComponent = null;
        switch (datamodel.trigger.skillTriggerType) {
            case SkillTriggerType.ONHIT: {
                    triggerComponent = gameObject.AddComponent<OnHitTriggerSkillComponent>();
                    triggerComponent.skill = this;
                    break;
                }
            case SkillTriggerType.MANUAL: {
                    triggerComponent = gameObject.AddComponent<ManualTriggerSkillComponent>();
                    triggerComponent.skill = this;
                    break;
                }
            case SkillTriggerType.BEGIN_MISSION: {
                    triggerComponent = gameObject.AddComponent<ManualTriggerSkillComponent>();
                    triggerComponent.skill = this;
                    break;
                }
            case SkillTriggerType.END_MISSION: {
                    triggerComponent = gameObject.AddComponent<ManualTriggerSkillComponent>();
                    triggerComponent.skill = this;
                    break;
                }
            case SkillTriggerType.HP_BASED: {
                    triggerComponent = gameObject.AddComponent<HpBasedTriggerSkillComponent>();
                    triggerComponent.skill = this;
                    break;
                }
            case SkillTriggerType.TIME_BASED: {
                    triggerComponent = gameObject.AddComponent<TimeBasedTriggerSkillComponent>();
                    triggerComponent.skill = this;
                    break;
                }
            case SkillTriggerType.ONSPAWN: {
                    triggerComponent = gameObject.AddComponent<ManualTriggerSkillComponent>();
                    triggerComponent.skill = this;
                    break;
                }
				case SkillTriggerType.ONBATTLE: {
					triggerComponent = gameObject.AddComponent<OnBattleTriggerSkillComponent>();
					triggerComponent.skill = this;
					break;
				}
            default: {
                    Log.Warning("Trying to set an skill type not defined. Found: {0}", datamodel.trigger.skillTriggerType.ToString());
                    break;
                }
        }
        if (triggerComponent == null) {
            return null;
        }
        triggerComponent.Init();
        return triggerComponent;
    }

    /// <summary>
    /// Returns null when the datamodel has no scope or the scope type is not listed, and unlisted
    /// types are not logged. TRIGGERED_ON_HIT_AREA reuses the plain area scope.
    /// </summary>
    private ScopeSkillComponent AttachScopeComponent() {
        ScopeSkillComponent scopeComponent = null;
        if (datamodel.scope == null) {
            return null;
        }
        switch (datamodel.scope.skillScopeType) {
            case SkillScopeType.RANGE: {
                    scopeComponent = gameObject.AddComponent<RangeScopeSkillComponent>();
                    break;
                }
            case SkillScopeType.LAST: {
                    scopeComponent = gameObject.AddComponent<LastScopeSkillComponent>();
                    break;
                }
            case SkillScopeType.SPLASH: {
                    scopeComponent = gameObject.AddComponent<SplashScopeSkillComponent>();
                    break;
                }
            case SkillScopeType.SELF: {
                    scopeComponent = gameObject.AddComponent<SelfScopeSkillComponent>();
                    break;
                }
            case SkillScopeType.WEAKEST: {
                    scopeComponent = gameObject.AddComponent<WeakestScopeSkillComponent>();
                    break;
                }
            case SkillScopeType.CONE: {
                    scopeComponent = gameObject.AddComponent<ConeScopeSkillComponent>();
                    break;
                }
            case SkillScopeType.AREA: {
                    scopeComponent = gameObject.AddComponent<AreaScopeSkillComponent>();
                    break;
                }
            case SkillScopeType.TARGET_EXPLOSION: {
                    scopeComponent = gameObject.AddComponent<TargetExplosionScopeSkillComponent>();
                    break;
                }
            case SkillScopeType.MOUSE_POS_EXPLOSION: {
                    scopeComponent = gameObject.AddComponent<MousePositionExplosionScopeSkillComponent>();
                    break;
                }
            case SkillScopeType.TRIGGERED_ON_HIT_AREA: {
                    scopeComponent = gameObject.AddComponent<AreaScopeSkillComponent>();
                    break;
                }
            case SkillScopeType.GLOBAL: {
                    scopeComponent = gameObject.AddComponent<GlobalScopeSkillComponent>();
                    break;
                }
            case SkillScopeType.MOUSE_POS: {
                    scopeComponent = gameObject.AddComponent<MousePositionScopeSkillComponent>();
                    break;
                }
            case SkillScopeType.RANDOM_AREA:
                {
                    scopeComponent = gameObject.AddComponent<RandomPositionAreaScopeSkillComponent>();
                    break;
                }
        }
        if (scopeComponent == null) {
            return null;
        }
        scopeComponent.skill = this;
        scopeComponent.Init();
        return scopeComponent;
    }

    /// <summary>
    /// Any apply method other than DOUBLE_TAP, including unknown values, falls back to the instant
    /// method, which executes the skill as soon as it starts.
    /// </summary>
    private ApplyMethodComponent AttachApplyMethodComponent() {
        ApplyMethodComponent applyMethodCompoent = null;
        switch (datamodel.skillApplyMethod) {
            case SkillApplyMethod.INSTANT: {
                    applyMethodCompoent = gameObject.AddComponent<InstantApplyMethodComponent>();
                    break;
                }
            case SkillApplyMethod.DOUBLE_TAP: {
                    applyMethodCompoent = gameObject.AddComponent<DoubleTapApplyMethodComponent>();
                    break;
                }
            default: {
                    applyMethodCompoent = gameObject.AddComponent<InstantApplyMethodComponent>();
                    break;
                }
        }
        if (applyMethodCompoent == null) {
            return null;
        }
        applyMethodCompoent.skill = this;
        applyMethodCompoent.Init();
        return applyMethodCompoent;
    }

    /// <summary>
    /// Only hero skills can have their cooldown reduced; the reduction itself is handled by
    /// UIManager for that hero.
    /// </summary>
    public void ApplyCooldownReduction(float seconds, AmountType amountType) {
        if (!(interacterEntity is HeroEntity)) {
            Log.Error("TRYING TO APPLY COOLDOWN REDUCTION TO A NON HERO SKILL");
            return;
        }
        HeroEntity heroEntityCaster = interacterEntity as HeroEntity;
        DisposableSingleton<UIManager>.instance.ApplyCooldownReduction(heroEntityCaster, seconds, amountType);
    }
}
