/*
 * Chooses the effect created once the trigger is armed: casters on the enemy team get an
 * enemy-creating component, others get a spawn-entity one. Reaching the location runs that
 * component against the caster itself.
 */
using UnityEngine;

public class TriggeredCreateSpawnEntity : TriggeredEffectSkillComponent
{
    protected override void OnFinishExecute()
    {
        if (skill.interacterEntity.team == Entity.TEAM.ENEMY)        
        {
            effectSkillComponent = gameObject.AddComponent<CreateEnemyEntityEffectSkillComponent>();
        }
        else
        {
            effectSkillComponent = gameObject.AddComponent<CreateSpawnEntityEffectSkillComponent>();
        }

        base.OnFinishExecute();
    }

    protected override void HandleOnLocationReached(Vector3 location)
    {
        effectSkillComponent.ExcecuteScopeTarget(skill.interacterEntity);
    }
}
