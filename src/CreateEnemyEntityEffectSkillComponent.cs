/*
 * Spawns enemies from an enemy-owned skill, placing them in a ring of radius 20 around a point
 * chosen from the skill's scope. Each new enemy copies its parent's walk path, wave and subwave
 * ids and travelled distance. Enemies are created at the mission's current level through
 * EntityFactory, and each result is handed to the base class callback.
 */
using System;
using UnityEngine;

public class CreateEnemyEntityEffectSkillComponent : CreateEntityEffectSkillComponent {

    const float radius = 20f;

    /// <summary>
    /// Mouse-position scopes use the stored skill params, self scopes use the caster's position,
    /// and a skill without a scope uses the parent enemy's position. Any other scope logs an error
    /// and falls back to the current mouse world position.
    /// </summary>
    private Vector2 spawnPoint {
        get {
            if (skill.scope is MousePositionScopeSkillComponent) {
                return skill.skillParams.GetPosition();
            } else if (skill.scope is SelfScopeSkillComponent) {
                return skill.interacterEntity.position2D;
            } else if (skill.scope == null) {
                return enemyEntityParent.position2D
;            } else {
                Log.Error("CreateSpawnEntityEffectSkillComponent: non compatible scope (implement {0}!)", skill.datamodel.scope.skillScopeType);
                return DisposableSingleton<InputManager>.instance.mousePositionWorld2D;
            }
        }
    }

    private EnemyEntity _enemyEntityParent;

    private EnemyEntity enemyEntityParent {
        get {
            // This only logs; for a non-enemy owner the as-cast below yields null and that null is
            // returned.
            if (!(skill.interacterEntity is EnemyEntity)) {
                Log.Error("ERROR: SKILL OWNER IS NOT AN ENEMY ENTITY!");
            }
            if (_enemyEntityParent == null) {
                _enemyEntityParent = skill.interacterEntity as EnemyEntity;
            }
            return _enemyEntityParent;
        }
    }

    private EnemyDM _enemyDM;

    private EnemyDM enemyDM {
        get {
            if (_enemyDM == null) {
                _enemyDM = ClientDataModel.current.enemiesDM[entityId];
            }
            return _enemyDM;
        }
    }

    protected override void CreateEntity(int index, Action<CharacterEntity> cb) {
        EntityFactory.CreateEnemyParams param = new EntityFactory.CreateEnemyParams {
            enemyDM = enemyDM,
            level = DisposableSingleton<MiniGameManager>.instance.MissionLevel,
            path = enemyEntityParent.walkModule.path,
            isFirstOfSubwave = false,
            retreatTimer = -1,
            missionWaveId = enemyEntityParent.missionWaveId,
            missionSubWaveId = enemyEntityParent.missionSubWaveId,
            a_traveledDistance = enemyEntityParent.walkModule.traveledDistance,
            createdFromSkill = true,
            position2D = VectorUtils.GetPosition2D(VectorUtils.CircularPosition(index, quantity, radius, 135f)) + spawnPoint

        };
        DisposableSingleton<EntityFactory>.instance.CreateEnemy(param, e => {
            cb(e);
        });
    }
}
