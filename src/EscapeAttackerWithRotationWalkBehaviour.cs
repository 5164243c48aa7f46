/*
 * Escape attacker that turns toward its target, or toward its movement direction when it has none,
 * and fires only after a 0.5-second wait. rotatingBeforeAttack stays true from the start of
 * AttackWithDelay until the attack, so only one delayed attack is pending at a time.
 */
using UnityEngine;
using System.Collections;

public class EscapeAttackerWithRotationWalkBehaviour : EscapeAttackerWalkBehaviour
{
    const float timeToRotatBeforeAttack = 0.5f;
    bool rotatingBeforeAttack;
    
    public EscapeAttackerWithRotationWalkBehaviour(EnemyEntity _self)
    : base(_self)
    { }

    public override bool shouldChangeDirection
    {
        get
        {
            return false;
        }
    }

    public override void UpdateBehaviour()
    {
        if (self.targetCharacter != null)
            self.assetController.FaceTowardsWithRotation(self.targetCharacter.position2D, self.position2D);
        else
            self.assetController.FaceTowardsWithRotation(self.movementDirection);
                
        if (self.targetCharacter != null && !rotatingBeforeAttack && self.canAttack)
        {
            rotatingBeforeAttack = true;
            self.StartCoroutine(AttackWithDelay());
        }
        
        self.UpdateWalking(false);
    }

    IEnumerator AttackWithDelay()
    {
        yield return self.StartCoroutine(Singleton<MiniGameRealTime>.instance.Wait(timeToRotatBeforeAttack));
        self.Attack();
        rotatingBeforeAttack = false;
    }
}
