/*
 * Turns the end of a tap into a targeted cast. The skill fires at the tapped world position only
 * when that point has a nearby navmesh node and also hits a path collider. Otherwise a ground
 * cross is shown and the skill is cancelled, so OnCancel fires instead of OnEnd.
 */
using PigeonCoopToolkit.Navmesh2D;
using UnityEngine;

public class DoubleTapApplyMethodComponent : ApplyMethodComponent {

    protected override void HandleonEndTap() {
        NavMesh2DBehaviour navMesh = NavMesh2D.GetNavMeshObject();
        NavMesh2DNode closestNode = null;
        if (navMesh != null) {
            closestNode = navMesh.ClosestNodeTo(DisposableSingleton<InputManager>.instance.mousePositionWorld2D);
        }
        var collider = DisposableSingleton<InputManager>.instance.CollidesWithPathColliders(DisposableSingleton<InputManager>.instance.mousePositionWorld2D);
        bool hasCollidedWithTerrain = collider && closestNode != null;
        if (!hasCollidedWithTerrain) {
            Log.Debug("Cancel skill -- ");
            DisposableSingleton<UIManager>.instance.ShowGroundCross(DisposableSingleton<InputManager>.instance.mousePositionWorld2D);
            CancelSkill();
            return;
        }
        // The position is stored before Execute so that scopes can read the target from the skill
        // params.
        skill.skillParams = new SkillParams(DisposableSingleton<InputManager>.instance.mousePositionWorld2D);
        DisposableSingleton<UIManager>.instance.ShowReinforcementCross(DisposableSingleton<InputManager>.instance.mousePositionWorld2D);
        skill.Execute();
        base.HandleonEndTap();
    }
}
