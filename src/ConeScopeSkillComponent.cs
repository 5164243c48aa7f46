/*
 * Defines a cone-shaped scope approximated by a triangle. The caster's collider position is the
 * apex, and p1 and p2 are the far corners, each radius away along the aim direction turned by plus
 * and minus half the scope angle about the z axis. The aim direction runs from the apex to the
 * skill parameters' position, or to the mouse world position when no parameters are set.
 * entityList returns the entities inside that triangle.
 */
using System.Collections.Generic;
using UnityEngine;
public class ConeScopeSkillComponent : VisualScopeComponent
{
    Vector2 d
    {
        get
        {
            if (skill.skillParams != null)
            {
                return skill.skillParams.GetPosition() - center;
            }
            else
            {
                return DisposableSingleton<InputManager>.instance.mousePositionWorld2D - center;
            }
        }
    }

    Vector3 p1
    {
        get
        {
            // Example: angle 60, radius 10 and an aim along +x give a corner turned 30 degrees,
            // near (8.66, 5) from the apex. The edge between the corners is straight, so the
            // curved rim of the true cone is not covered.
            return center + (Quaternion.Euler(Vector3.forward * skill.datamodel.scope.angle / 2) * d.normalized * skill.datamodel.scope.radius).GetPosition2D();
        }
    }
    Vector3 p2
    {
        get
        {
            return center + (Quaternion.Euler(Vector3.forward * -skill.datamodel.scope.angle / 2) * d.normalized * skill.datamodel.scope.radius).GetPosition2D();
        }
    }

    public Vector2 center
    {
        get
        {
            return skill.interacterEntity.mainCollider.transform.position.GetPosition2D();
        }
    }

    public override List<Entity> entityList
    {
        get
        {
            List<Entity> tmp_List = new List<Entity>();

            tmp_List.AddRange(AreaUtils.GetEntitiesInTriangle(center, p1, p2));
            
            return tmp_List;

        }
    }

    public override void ShowScope()
    {
        // The position is read before loading so the visualizer uses the caster's position at call
        // time.
        Vector3 cachedPos = center.GetPosition3D() + Vector3.forward * -0.1f; //z buffer

        Singleton<AssetFactory>.instance.LoadAsset(new AssetFactory.AssetFactoryParams
        {
            assetName = "EffectPrefabs/ScopeVisualizers/ConeScopeVisualizer.prefab",
            bundleId = -1,
            parent = skill.interacterEntity.entityPrefabBehaviour.particlesContainer
        }, (prefabProxy) =>
        {
            prefabProxy.transform.position = cachedPos;
            ConeScopeVisualizer coneScopeVisualizer = prefabProxy.Prefab.GetComponent<ConeScopeVisualizer>();
            scopeVisualizer = coneScopeVisualizer;
            coneScopeVisualizer.Setup(skill.datamodel.scope.angle, skill.datamodel.scope.radius);
            coneScopeVisualizer.Show();
        });
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawSphere(p1, 5);

        Gizmos.color = Color.red;
        Gizmos.DrawSphere(p2, 5);
    }
}
