/*
 * Default walk logic for an EnemyEntity. While it holds a target it stands still, attacking when
 * canAttack allows and idling otherwise. Once the target is gone it plays the run animation and
 * walks.
 */
using UnityEngine;

public class BaseWalkBehaviour
{
    protected EnemyEntity self;
    public BaseWalkBehaviour(EnemyEntity _self)
    {
        this.self = _self;
    }

    public virtual bool canMove
    {
        get
        {
            return self.targetCharacter == null;
        }
    }

    public virtual bool shouldChangeDirection
    {
        get
        {
            return true;
        }
    }

    public virtual void UpdateBehaviour()
    {
        if (self.targetCharacter != null)
        {
            if (self.canAttack)
                self.Attack();
            else
                self.PlayAnimation(BaseAssetController.AnimationId.idle);
        }
        else
        {
            self.PlayAnimation(BaseAssetController.AnimationId.run);
            self.UpdateWalking();
        }
    }
}
