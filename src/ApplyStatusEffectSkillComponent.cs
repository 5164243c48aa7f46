/*
 * Applies each status listed in an effect to a target entity, after a per-status rule decides
 * whether that status may land on it. CanApplyStatusEffectToTarget maps each status type to a
 * target-kind requirement and a team rule. ExcecuteScopeTarget works out the applier's team and
 * loops over the statuses, giving the target a chance to avoid each one that would land. Each
 * status that passes is added through StatusFactory.
 */
using UnityEngine;

public sealed class ApplyStatusEffectSkillComponent : EffectSkillComponent {

    /// <summary>
    /// Team rules take one of two forms. Some cases use a fixed SkillScopeTeam: self team for dash,
    /// invincible and untargetable; opposite team for dot, frozen, stun, coin drop and explosive
    /// death; ALL for the in-range, ignore-enemies and both death-mark statuses. The other cases
    /// pass the effect's first amount and leave the decision to the amount-based overload of
    /// CanApplyEffectToTarget. Cases that first test for CharacterEntity reject any other kind of
    /// entity before the team rule runs.
    /// </summary>
    public static bool CanApplyStatusEffectToTarget(Entity.TEAM applierTeam, Entity target, SkillScopeTeam skillScopeTeam, EffectDM effectDM) {
        bool canApplyToTarget = false;
        switch (effectDM.effectType) {
            case EffectType.DASH_STATUS: {
                    canApplyToTarget = target is CharacterEntity;
                    canApplyToTarget = canApplyToTarget && CanApplyEffectToTarget(skillScopeTeam, applierTeam, target.team, SkillScopeTeam.SELF_TEAM);
                    break;
                }
            case EffectType.DOT_STATUS: {
                    canApplyToTarget = target is CharacterEntity;
                    canApplyToTarget = canApplyToTarget && CanApplyEffectToTarget(skillScopeTeam, applierTeam, target.team, SkillScopeTeam.OPPOSITE_TEAM);
                    break;
                }
            case EffectType.FROZEN_STATUS: {
                    canApplyToTarget = CanApplyEffectToTarget(skillScopeTeam, applierTeam, target.team, SkillScopeTeam.OPPOSITE_TEAM);
                    break;
                }
            case EffectType.MOVEMENT_SPEED_STATUS: {
                    canApplyToTarget = target is CharacterEntity;
                    canApplyToTarget = canApplyToTarget && CanApplyEffectToTarget(skillScopeTeam, applierTeam, target.team, effectDM.firstAmount);
                    break;
                }
            case EffectType.ATTACK_SPEED_STATUS: {
                    canApplyToTarget = CanApplyEffectToTarget(skillScopeTeam, applierTeam, target.team, effectDM.firstAmount);
                    break;
                }
            case EffectType.ATTACK_DAMAGE_STATUS: {
                    canApplyToTarget = CanApplyEffectToTarget(skillScopeTeam, applierTeam, target.team, effectDM.firstAmount);
                    break;
                }
            case EffectType.ATTACK_RANGE_STATUS: {
                    canApplyToTarget = CanApplyEffectToTarget(skillScopeTeam, applierTeam, target.team, effectDM.firstAmount);
                    break;
                }
            case EffectType.STUN_STATUS: {
                    canApplyToTarget = CanApplyEffectToTarget(skillScopeTeam, applierTeam, target.team, SkillScopeTeam.OPPOSITE_TEAM);
                    break;
                }
            case EffectType.HP_MODIFY_STATUS: {
                    canApplyToTarget = target is CharacterEntity;
                    canApplyToTarget = canApplyToTarget && CanApplyEffectToTarget(skillScopeTeam, applierTeam, target.team, effectDM.firstAmount);
                    break;
                }
            case EffectType.COIN_DROP_STATUS:
                {
                    canApplyToTarget = CanApplyEffectToTarget(skillScopeTeam, applierTeam, target.team, SkillScopeTeam.OPPOSITE_TEAM);
                    break;
                }
            case EffectType.APPLY_STATUS_IN_RANGE_STATUS:
                {
                    canApplyToTarget = CanApplyEffectToTarget(skillScopeTeam, applierTeam, target.team, SkillScopeTeam.ALL);
                    break;
                }
            case EffectType.EXPLOSIVE_DEATH_STATUS:
                {
                    canApplyToTarget = CanApplyEffectToTarget(skillScopeTeam, applierTeam, target.team, SkillScopeTeam.OPPOSITE_TEAM);
                    break;
                }
            case EffectType.DAMAGE_RECEIVED_FACTOR_STATUS:
                {
                    // Unlike the other amount-based cases, the team check's result is negated
                    // here, so a target passes exactly when that check fails.
                    canApplyToTarget = !CanApplyEffectToTarget(skillScopeTeam, applierTeam, target.team, effectDM.firstAmount);
                    break;
                }
            case EffectType.INVINCIBLE_STATUS:
                {
                    canApplyToTarget = CanApplyEffectToTarget(skillScopeTeam, applierTeam, target.team, SkillScopeTeam.SELF_TEAM);
                    break;
                }
            case EffectType.UNTARGETABLE_STATUS:
                {
                    canApplyToTarget = CanApplyEffectToTarget(skillScopeTeam, applierTeam, target.team, SkillScopeTeam.SELF_TEAM);
                    break;
                }
            case EffectType.IGNORE_ENEMIES_STATUS:
                {
                    canApplyToTarget = CanApplyEffectToTarget(skillScopeTeam, applierTeam, target.team, SkillScopeTeam.ALL);
                    break;
                }
            case EffectType.DEATH_MARK_COUNTDOWN_STATUS:
                {
                    canApplyToTarget = target is CharacterEntity;
                    canApplyToTarget = canApplyToTarget && CanApplyEffectToTarget(skillScopeTeam, applierTeam, target.team, SkillScopeTeam.ALL);
                    break;
                }
            case EffectType.DEATH_MARK_DOT_STATUS:
                {
                    canApplyToTarget = target is CharacterEntity;
                    canApplyToTarget = canApplyToTarget && CanApplyEffectToTarget(skillScopeTeam, applierTeam, target.team, SkillScopeTeam.ALL);
                    break;
                }
			// Stance changes only require a character target; no team rule is checked.
			case EffectType.STANCE_CHANGE_STATUS:
				{
					canApplyToTarget = target is CharacterEntity;
					break;
				}
			// An unlisted status type is logged and the method returns false, so that status is
			// never added.
			default: {
                    Log.Error("STATUS EFFECT TYPE NOT FOUND:{0}, Unable to apply status", effectDM.effectType);
                    break;
                }
        }
        return canApplyToTarget;
    }

    /// <summary>
    /// Statuses can only be added to InteracterEntity targets, which is the type AddStatus receives
    /// below.
    /// </summary>
    public override void ExcecuteScopeTarget(Entity e) {
        if (!(e is InteracterEntity)) {
            return;
        }
        // When the skill has no caster team, the applier's team is inferred. A consumable used
        // without an interacter entity counts as the player's, and otherwise the interacter
        // entity's team is used. If neither case holds, the team stays NONE.
        var team = skill.casterTeam;
        if (team == Entity.TEAM.NONE && skill.interacterEntity == null && skill.interacterDM != null && skill.interacterDM is ConsumableDM) {
            team = Entity.TEAM.PLAYER;
        } else if (team == Entity.TEAM.NONE && skill.interacterEntity != null) {
            team = skill.interacterEntity.team;
        }
        foreach (StatusDM statusDM in effectDatamodel.statusList) {
            var canApplyStatusEffect = CanApplyStatusEffectToTarget(team, e, skill.datamodel.scope.skillScopeTeam, statusDM.effect);
            // Avoidance is tried only for a status that would land. If the target avoids it, the
            // method returns at once, so the remaining statuses, the base call and
            // NotifyExecutionCompleted are all skipped for this target.
            if (canApplyStatusEffect && TryAvoidSkillEffect(e)) {
                return;
            }
            if (canApplyStatusEffect) {
                // The skill's interacter entity is passed as the source; it may be null, as in the
                // consumable case above.
                DisposableSingleton<StatusFactory>.instance.AddStatus(e as InteracterEntity, statusDM.id, skill.interacterEntity);
            }
        }
        // Base handling and the completion notice run only after every status in the list has been
        // checked.
        base.ExcecuteScopeTarget(e);
        NotifyExecutionCompleted();
    }
}
