/*
 * Runs an effect that waits for a trigger. Excecute spawns the self and location prefabs, and in
 * the location callback either runs the scope at once when the prefab has no EnemyHitComponent, or
 * hands that component the effect, skill and caster and subscribes to its hit and location events.
 * Subclasses set effectSkillComponent in OnFinishExecute before calling the base, which then gives
 * it the skill and effect data and calls Init.
 */
using UnityEngine;

public class TriggeredEffectSkillComponent : EffectSkillComponent
{
    private EnemyHitComponent enemyHitComponent;
    protected EffectSkillComponent effectSkillComponent;

    public override void Excecute()
    {
        CreateSelfPrefab();
        CreateLocationPrefab(prefabProxy =>
        {
            if(prefabProxy == null)
            {
                Log.Error("LocationPrefab is null.. This effect type (TriggeredEffect) needs a location prefab. Is this correct?. EffectId {0}, assetId: {1}", effectDatamodel.id, effectDatamodel.assetDefId);
            }
            
            prefabProxy.transform.position = Vector3.zero;
            enemyHitComponent = prefabProxy.Prefab.GetComponent<EnemyHitComponent>();

            // Completion is reported as soon as the prefab is in place, before any hit or location
            // event arrives.
            NotifyExecutionCompleted();

            if (enemyHitComponent == null)
            {
                ExcecuteScope();
                return;
            }

            enemyHitComponent.effectData = effectDatamodel;
            enemyHitComponent.skillData = skill.datamodel;
            enemyHitComponent.entity = skill.interacterEntity;
            enemyHitComponent.OnEnemyHit += HandleOnEnemyHit;
            enemyHitComponent.OnLocationReached += HandleOnLocationReached;

            OnFinishExecute();
        });
    }

    protected virtual void OnFinishExecute()
    {
        if (effectSkillComponent != null)
        {
            effectSkillComponent.skill = skill;
            effectSkillComponent.effectDatamodel = effectDatamodel;
            effectSkillComponent.Init();
        }

    }
   

    protected virtual void HandleOnLocationReached(Vector3 location)
    {

    }

    protected virtual void HandleOnEnemyHit(CharacterEntity enemy, string effectId) { }
}
