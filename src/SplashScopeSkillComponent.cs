/*
 * Targets the caster's current target plus every entity with a collider within the scope radius
 * around the skill position. The target is added first and skipped in the sweep, so it is not
 * added twice.
 */
using UnityEngine;
using System.Collections.Generic;

public sealed class SplashScopeSkillComponent : LastScopeSkillComponent
{
    public override List<Entity> entityList {
        get {
            List<Entity> entityList = new List<Entity>();

            CharacterEntity target = skill.interacterEntity.targetCharacter;
            entityList.Add(target);

            // The sphere is centered on the skill position, not on the target.
            Vector3 pos3D = VectorUtils.GetEntityPosition3D(skill.skillParams.GetPosition());
            Collider[] detectedColliders = Physics.OverlapSphere(pos3D, skill.datamodel.scope.radius);
            foreach(Collider collider in detectedColliders) {
                Entity entity = ColliderListener.GetEntity(collider);
                if (entity == null) {
                    continue;
                }
                if (entity == target) {
                    continue;
                }
                entityList.Add(entity);
            }
            return entityList;
        }
    }
}
