/*
 * Escape walker that still shoots. The constructor sets skipAnimation on every AttackAction in the
 * entity's actionList. Each update attacks a held target when allowed and then keeps running.
 */
using UnityEngine;

public class EscapeAttackerWalkBehaviour : EscapeWalkBehaviour
{ 
    public EscapeAttackerWalkBehaviour(EnemyEntity _self)
    : base(_self)
    {
        foreach (var action in self.actionList)
        {
            var attackAction = action as AttackAction;
            if (attackAction != null)
                attackAction.skipAnimation = true;
        }
    }

    public override void UpdateBehaviour()
    {
        if (self.targetCharacter != null &&  self.canAttack)
            self.Attack();
        
        base.UpdateBehaviour();
    }
}
