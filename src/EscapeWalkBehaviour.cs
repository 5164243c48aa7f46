/*
 * Walk mode that ignores targets. Movement is always allowed, direction changes are refused, and
 * each update runs and walks.
 */
using UnityEngine;

public class EscapeWalkBehaviour : BaseWalkBehaviour
{
    public EscapeWalkBehaviour(EnemyEntity _self)
    : base(_self)
    {}

    public override bool canMove
    {
        get
        {
            return true;
        }
    }

    public override bool shouldChangeDirection
    {
        get
        {
            return false;
        }
    }

    public override void UpdateBehaviour()
    {
        self.PlayAnimation(BaseAssetController.AnimationId.run);
        self.UpdateWalking();
    }
}
