/*
 * Deals one hit of damage to a character in scope. The hit is skipped for targets that are not
 * characters, are not on the opposite team from the caster, or avoid the effect. The whole effect
 * is skipped when the first amount is missing or zero.
 */
using UnityEngine;

public class AttackEffectSkillComponent : EffectSkillComponent { 

    public override void ExcecuteScopeTarget(Entity e) {
        if (effectDatamodel.firstAmount == null || effectDatamodel.firstAmount.value == 0) {
            return;
        }
        CharacterEntity target = e as CharacterEntity;
        if (target == null) {
            return;
        }
        if (!CanApplyEffectToTarget(skill.datamodel.scope.skillScopeTeam, skill.casterTeam, e.team, SkillScopeTeam.OPPOSITE_TEAM)) {
            return;
        }

        if (TryAvoidSkillEffect(e)) {
            return;
        }
        // Damage comes from the first amount. QUANTITY is used as-is, so a value of 50 deals 50.
        // PERCENTAGE scales the caster's attack damage for SELF (attack 40, value 0.5 gives 20) or
        // the target's max HP for OTHER (max HP 200, value 0.1 gives 20).
        float damage = 0;
        AmountDM amountDM = effectDatamodel.firstAmount;
        if (amountDM.amountType == AmountType.QUANTITY) {
            damage = amountDM.value;
        } else if (amountDM.amountType == AmountType.PERCENTAGE) {
            if (amountDM.reference == AmountReference.SELF && skill.interacterEntity == null) {
                // Damage stays 0 in this branch, and the zero-damage hit below is still applied.
                Log.Error("Unable to deal damage to entity {0} if interacterEntity is null, using amountType {1}", e.name, amountDM.reference.ToString());
            } else if (amountDM.reference == AmountReference.SELF) {
                damage = skill.interacterEntity.attackDamage * amountDM.value;
            }else if (amountDM.reference == AmountReference.OTHER) {                
                if(e is CharacterEntity) {
                    damage = target.maxHp * amountDM.value;
                } else {
                    Log.Warning("WARNING: AttackEffectSkillComponent COULD NOT CALCULATE DAMAGE!");
                }
            }
        } else {
            Log.Warning("WARNING: AMOUNT DEFINITION TYPE IS WAS SET TO NONE, NO VALUE CALCULATED");
        }
        target.ApplyDamageFromInteracterEntity(new AttackParams {
            damage = damage,
            executioner = skill.interacterEntity,
            interacterDM = skill.interacterDM,
            ignoreArmor = effectDatamodel.armorPenetration,
            ignoreShield = effectDatamodel.shieldPenetration,
            undodgeable = effectDatamodel.undodgeable,
            isDamageFromSkill = true,
        });
        base.ExcecuteScopeTarget(e);
        NotifyExecutionCompleted();
    }
}
