/*
 * Arms a triggered attack whose inner effect is chosen by the data: an empty or missing amountList
 * selects the type-based attack, and any amounts select the regular attack. Each enemy hit
 * reported by the trigger is passed on to that chosen effect.
 */
using UnityEngine;

public class TriggeredTypeAttackEffectSkillComponent : TriggeredEffectSkillComponent
{
    protected override void OnFinishExecute()
    {
        effectSkillComponent = GetAttackEffectType();
        base.OnFinishExecute();
    }

    private EffectSkillComponent GetAttackEffectType()
    {
        if (effectDatamodel.amountList == null || effectDatamodel.amountList.Count == 0)
        {
            return gameObject.AddComponent<TypeAttackEffectSkillComponent>();            
        }
        else
        {
            return gameObject.AddComponent<AttackEffectSkillComponent>();
        }
    }

    protected override void HandleOnEnemyHit(CharacterEntity enemy, string effectId)
    {
        effectSkillComponent.ExcecuteScopeTarget(enemy);        
    }
}
