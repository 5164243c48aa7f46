/*
 * Spawns statuses that cover an area of the ground. For a skill id, it finds each
 * APPLY_STATUS_ON_LOCATION effect and, for every status that effect lists, creates a named child
 * GameObject at the target position. That object carries a StatusInstance sized by the skill's
 * scope radius, and the StatusInstance then applies the status to entities in range.
 */
using System;
using UnityEngine;


public class StatusAreaFactory : DisposableSingleton<StatusAreaFactory>
{
    /// <summary>
    /// Gives each area object a distinct trailing number in its name; it stops at ulong.MaxValue
    /// instead of wrapping to 0.
    /// </summary>
    private ulong statusSpawnCounter;

    public void CreateStatus(String skillId, InteracterEntity casterEntity, Vector3 targetPosition, Entity.TEAM casterTeam = Entity.TEAM.NONE)
    {
        var skillDefinition = ClientDataModel.current.skillsDM.TryGetValue(skillId);
        if (skillDefinition == null)
        {
            Log.Warning("Trying to cast an status from a non existent skill id: {0}", skillId);
            return;
        }

        foreach (var effect in skillDefinition.effectList)
        {
            if (effect.effectType != EffectType.APPLY_STATUS_ON_LOCATION)
            {
                continue;
            }

            // An effect with a null or empty status list is logged and skipped, while the
            // remaining effects are still processed.
            if (effect.statusList == null || effect.statusList.Count == 0)
            {
                Log.Warning("Trying to create statuses from an effect that doesn't have them: {0}", effect.id);
                continue;
            }

            foreach (var status in effect.statusList)
            {
				CreateStatus(skillDefinition, status, skillDefinition.scope.radius, casterEntity, casterTeam, VectorUtils.GetEntityPosition3D(targetPosition));
            }
        }
    }

    private void CreateStatus(SkillDM skillDefinition, StatusDM statusDef, float radius, InteracterEntity casterEntity, Entity.TEAM casterTeam, Vector3 targetPosition)
    {
        if (statusSpawnCounter < UInt64.MaxValue)
        {
            ++statusSpawnCounter;
        }

        // Without a caster, the effect id takes the caster's place in the name. For example,
        // status id slow, effect id e1 and counter 7 give slow_e1_7.
        var casterName = casterEntity != null ? casterEntity.name : statusDef.effectId;
        var targetObject = new GameObject(string.Format("{0}_{1}_{2}", statusDef.id, casterName, statusSpawnCounter));
        targetObject.transform.parent = gameObject.transform;
        targetObject.transform.Translate(VectorUtils.GetEntityPosition3D(targetPosition));

        var statusInstance = targetObject.AddComponent<StatusInstance>();
        statusInstance.Init(skillDefinition, statusDef, radius, casterEntity, casterTeam);

        Log.Debug("StatusSpawnCount: {0}. StatusId: {1}, radius: {2}, caster: {3}", statusSpawnCounter, statusDef.id, radius, casterName);
    }
}
