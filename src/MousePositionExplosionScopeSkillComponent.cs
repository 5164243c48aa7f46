/*
 * Places an explosion circle at the pointer, or at the skill parameters' position when set, pulled
 * back toward the caster so it never lies farther away than distanceLimit. A limit of zero or
 * less, or the absence of a caster, leaves the circle on the target.
 */
using UnityEngine;

public class MousePositionExplosionScopeSkillComponent : TargetExplosionScopeSkillComponent
{
    protected override Vector2 target
    {
        get
        {
            if (skill.skillParams != null)
            {
                return skill.skillParams.GetPosition();
            }
            else
            {
                Vector3 mousePositionInWorld = DisposableSingleton<InputManager>.instance.mousePositionWorld;
                mousePositionInWorld.z = 0;
                return mousePositionInWorld.GetPosition2D();
            }
        }
    }

    public override Vector2 center
    {
        get
        {
            if (distanceLimit <= 0 || skill.interacterEntity == null)
            {
                return target;
            }

            Vector2 originPosition = skill.interacterEntity.mainCollider.transform.position.GetPosition2D();
            Vector2 dir = target - originPosition;

            // Example: caster at (0,0), target at (30,40) and a limit of 25 give a distance of 50,
            // which exceeds 25, so the center becomes (15,20).
            return ((Vector3)(dir.magnitude > distanceLimit ? (originPosition + dir.normalized * distanceLimit) : target)).GetPosition2D();
        }
    }

    public override void ShowDistanceLimit()
    {
        if (distanceLimit < 0)
        {
            return;
        }

        base.ShowDistanceLimit();
    }

    protected override void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere((Vector3)center, radius);
    }
}
