/*
 * Defines a circular skill scope whose size is the skill datamodel's radius. Its center comes from
 * the skill parameters when they are set, otherwise from the interacting entity's collider, and
 * entityList queries that circle. ShowScope and ShowTimedVisualizer both load the same area
 * visualizer prefab asynchronously and place it on the center inside the load callback.
 * UpdateScope then keeps the stored scopeVisualizer on the current center, and subclasses can
 * override center to move the whole circle.
 */
using System.Collections.Generic;
using UnityEngine;

public class AreaScopeSkillComponent : VisualScopeComponent
{
    protected float radius
    {
        get
        {
            return skill.datamodel.scope.radius;
        }
    }

    /// <summary>
    /// Skill parameters take priority, so a position set on the skill wins over the caster's own
    /// position; without parameters the interacter entity must exist.
    /// </summary>
    public virtual Vector2 center
    {
        get
        {
            if (skill.skillParams != null)
            {
                return skill.skillParams.GetPosition();
            }
            else
            {
                return skill.interacterEntity.mainCollider.transform.position.GetPosition2D();
            }
        }
    }

    public override List<Entity> entityList
    {
        get
        {
            List<Entity> entities = AreaUtils.GetEntitiesInCircle(center, radius);
            bool isArtilleryAction = false;

            // Fliers are removed only when the caster's current attack action is an
            // ArtilleryAttackAction; with no interacter entity the circle result comes back
            // unfiltered.
            if (skill.interacterEntity != null)
            {
                if (skill.interacterEntity.currentAttackAction is ArtilleryAttackAction)
                {
                    isArtilleryAction = true;
                }

                if (isArtilleryAction)
                {
                    entities = entities.FindAll(w => w.isFlier == false);
                }
            }

            return entities;
        }
    }

    public override void ShowDistanceLimit()
    {
        Singleton<AssetFactory>.instance.LoadAsset(new AssetFactory.AssetFactoryParams
        {
            assetName = "EffectPrefabs/ScopeVisualizers/AreaRangeVisualizer.prefab",
            bundleId = -1,
            parent = skill.interacterEntity.entityPrefabBehaviour.particlesContainer
        }, (prefabProxy) =>
        {
            // Multiplies the loaded prefab's own scale by the radius, e.g. a local scale of 1 with
            // radius 3 becomes 3, so the ring grows with the scope.
            prefabProxy.transform.localScale *= radius;
        });
    }

    private void CreateVisualizer(Transform _parent, System.Action<PrefabProxy> cb)
    {
        Singleton<AssetFactory>.instance.LoadAsset(new AssetFactory.AssetFactoryParams
        {
            assetName = "EffectPrefabs/ScopeVisualizers/AreaScopeVisualizer.prefab",
            bundleId = -1,            
            parent = _parent
        }, cb);
    }


    public override void ShowScope()
    {
        // Falls back to this component's transform when there is no caster entity. The center is
        // read now, so the visualizer lands where the scope was when ShowScope ran, not where it
        // is once loading finishes.
        Transform parent = skill.interacterEntity != null ? skill.interacterEntity.entityPrefabBehaviour.particlesContainer : transform;

        Vector3 cachedCenterPos = center.GetPosition3D();

        CreateVisualizer(parent, (prefabProxy) =>
        {
            AreaScopeVisualizer areaScopeVisualizer = prefabProxy.Prefab.GetComponent<AreaScopeVisualizer>();
            scopeVisualizer = areaScopeVisualizer;
            prefabProxy.transform.position = cachedCenterPos;
            areaScopeVisualizer.Setup(radius);
            areaScopeVisualizer.Show();
        });
    }

    public void ShowTimedVisualizer(float time)
    {
        // skillParams is captured before the asynchronous load because the callback checks whether
        // it has since become null.
        var cacheSkillParams = skill.skillParams;
        Transform parent = transform;

        CreateVisualizer(parent, (prefabProxy) =>
        {
            AreaScopeVisualizer areaScopeVisualizer = prefabProxy.Prefab.GetComponent<AreaScopeVisualizer>();

            // Only a positive time arms self-destruction, and an AutoDestroy already on the prefab
            // is reused before a new one is added.
            if (time > 0)
            {
                var autoDestroy = prefabProxy.gameObject.GetComponent<AutoDestroy>();
                if (autoDestroy == null)
                {
                    autoDestroy = prefabProxy.gameObject.AddComponent<AutoDestroy>();
                }
                autoDestroy.timeForSelfDestructSeconds = time;
            }
            
            // If the parameters were cleared meanwhile, they are restored only long enough for
            // center to read the captured position, then cleared again so the skill's state is
            // left as found.
            if (skill.skillParams == null)
            {
                skill.skillParams = cacheSkillParams;
                prefabProxy.transform.position = center.GetEntityPosition3D();
                skill.skillParams = null;
            }
            else
            {
                prefabProxy.transform.position = center.GetEntityPosition3D();
            }

            areaScopeVisualizer.Setup(radius);
            areaScopeVisualizer.Show();
        });
    }

    public override void UpdateScope()
    {
        // Nothing moves until a load callback has stored scopeVisualizer.
        if (scopeVisualizer != null)
        {
            scopeVisualizer.transform.position = center.GetPosition3D();
        }
    }

    protected virtual void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(center.GetPosition3D(), radius);
    }
}
