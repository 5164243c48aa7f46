/*
 * Follows the mouse world position with z dropped. ShowScope and UpdateScope draw nothing, and the
 * fixed radius of 20 appears only in the editor gizmo. scopeContainer returns the caster's
 * particle container, or this transform when there is no caster.
 */
using UnityEngine;
public class MousePositionScopeSkillComponent : VisualScopeComponent
{
    const float radius = 20;

    public virtual Vector2 center
    {
        get
        {
            Vector3 mousePositionInWorld = DisposableSingleton<InputManager>.instance.mousePositionWorld;
            mousePositionInWorld.z = 0;
            return mousePositionInWorld.GetPosition2D();
        }
    }

    public Transform scopeContainer
    {
        get
        {
            if (skill.interacterEntity != null)
                return skill.interacterEntity.entityPrefabBehaviour.particlesContainer;
            return transform;
        }
    }


    public override void ShowScope()
    {
    }

    public override void UpdateScope()
    {
    }

    protected virtual void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere((Vector3)center, radius);
    }
}
