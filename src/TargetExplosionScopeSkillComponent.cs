/*
 * Centers an area skill on a target point: the skill's parameter position when set, otherwise the
 * position of the caster's target collider. It can show a distance-limit indicator under the
 * caster, and draws gizmos only when a target exists.
 */
using UnityEngine;

public class TargetExplosionScopeSkillComponent : AreaScopeSkillComponent
{
    protected float distanceLimit {
        get {
            return skill.datamodel.scope.distanceLimit;
        }
    }

    public override Vector2 center {
        get {
            return target;
        }
    }

    protected virtual Vector2 target {
        get {
            if (skill.skillParams != null) {
                return skill.skillParams.GetPosition();
            } else {
                // With no parameters this needs a current target; OnDrawGizmos guards that case
                // before drawing.
                return VectorUtils.GetPosition2D(skill.interacterEntity.targetCharacter.mainCollider.transform.position);
            }
        }
    }

    public override void ShowDistanceLimit() {
        if (distanceLimit <= 0f || skill.interacterEntity == null) {
            return;
        }

        Singleton<AssetFactory>.instance.LoadAsset(new AssetFactory.AssetFactoryParams{
            assetName = "EffectPrefabs/ScopeVisualizers/AreaRangeVisualizer.prefab",
            bundleId = -1,
            parent = skill.interacterEntity.entityPrefabBehaviour.particlesContainer,
        }, delegate (PrefabProxy prefabProxy) {
            // Once the indicator has loaded, its scale is multiplied by the distance limit.
            prefabProxy.transform.localScale *= distanceLimit;
        });
    }

    protected override void OnDrawGizmos() {
        if (skill.interacterEntity == null || skill.interacterEntity.targetCharacter == null) {
            return;
        }
        base.OnDrawGizmos();
    }
}
