/*
 * Deals damage as a fraction of an enemy's maximum health, looked up by skill id and enemy type,
 * while ignoring armor, shield and dodging; entities that are not enemies are skipped.
 */
using UnityEngine;
public class TypeAttackEffectSkillComponent : EffectSkillComponent
{
    public override void ExcecuteScopeTarget(Entity e)
    {
        if(!(e is EnemyEntity))
        {
            return;
        }

        var enemy = e as EnemyEntity;

        Log.Debug("TypeAttackEffectSkillComponent:{0}", ClientDataModel.current.damageTypeSkillsDM[skill.datamodel.id].damage[enemy.enemyType]);

        // Example: a maxHp of 200 and a type multiplier of 0.25 deal 50 damage.
        enemy.ApplyDamageFromInteracterEntity(new AttackParams()
        {
            damage = enemy.maxHp * ClientDataModel.current.damageTypeSkillsDM[skill.datamodel.id].damage[enemy.enemyType],
            ignoreArmor = true,
            ignoreShield = true,
            undodgeable = true,
            interacterDM = skill.interacterDM, 
            isDamageFromSkill = true
        });

        base.ExcecuteScopeTarget(e);
        NotifyExecutionCompleted();
    }
}
