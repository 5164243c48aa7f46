/*
 * Default strategy for an enemy. Configure picks a walk behaviour and a target behaviour from the
 * enemy's behaviour type, and UpdateBehaviour runs both once per call. EnemyEntity.SetBehaviour
 * calls Configure and EnemyEntity.Update calls UpdateBehaviour, so Configure has to run first.
 * Subclasses override both methods.
 */
using Behaviours;
using Behaviours.TargetBehaviour;
using UnityEngine;

public class BaseEnemyBehaviour {
    #region fields and properties

    protected EnemyEntity self;
    protected BaseWalkBehaviour walkBehaviour;
    protected BaseTargetBehaviourComponent targetBehaviour;

    /// <summary>
    /// Reads walkBehaviour directly, so it is only usable after Configure has set it.
    /// </summary>
    public bool shouldChangeDirection {
        get {
            return walkBehaviour.shouldChangeDirection;
        }
    }

    #endregion fields and properties

    #region methods

    public virtual void Configure(EnemyEntity _self) {
        self = _self;
        switch (self.enemyDM.behaviourType) {
            case BehaviourType.SNIPER:
                walkBehaviour = new BaseWalkBehaviour(self);
                targetBehaviour = new SniperTargetBahaviourComponent(self);
                break;
            case BehaviourType.SNIPER_ACTIVE:
                walkBehaviour = new BaseWalkBehaviour(self);
                targetBehaviour = new SniperActiveTargetBehaviourComponent(self);
                break;
            // ESCAPE sets no target behaviour, so targetBehaviour stays null and UpdateBehaviour
            // skips targeting for these enemies.
            case BehaviourType.ESCAPE:
                walkBehaviour = new EscapeWalkBehaviour(self);
                break;
            case BehaviourType.ESCAPE_ATTACKER:
                walkBehaviour = new EscapeAttackerWalkBehaviour(self);
                targetBehaviour = new SniperTargetBahaviourComponent(self);
                break;
            case BehaviourType.ESCAPE_ATTACKER_WITH_ROTATION:
                walkBehaviour = new EscapeAttackerWithRotationWalkBehaviour(self);
                targetBehaviour = new SniperTargetBahaviourComponent(self);
                break;
            default:
                walkBehaviour = new BaseWalkBehaviour(self);
                targetBehaviour = new NormalTargetBehaviourComponent(self);
                break;
        }
    }

    /// <summary>
    /// Dead or busy enemies do nothing. Otherwise, targets are refreshed before the walk update in
    /// the same call.
    /// </summary>
    public virtual void UpdateBehaviour() {
        if (self.deadFlag) {
            return;
        }

        if (self.isBusy) {
            return;
        }

        if (targetBehaviour != null) {
            targetBehaviour.UpdateCurrentTarget();
            targetBehaviour.SearchForTarget();
        }

        if (walkBehaviour != null && !self.isFrozen) {
            walkBehaviour.UpdateBehaviour();
        }
    }

    #endregion methods
}
