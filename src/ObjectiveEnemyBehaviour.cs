/*
 * Enemy behaviour that, while its target is the player HQ, attacks the HQ when in interact range
 * and otherwise walks its spline toward it. For any other target, or once the HQ target is
 * dropped, it falls back to the base target and walk logic. Configure is inherited unchanged.
 */
using UnityEngine;

public class ObjectiveEnemyBehaviour : BaseEnemyBehaviour {
    public override void UpdateBehaviour() {
        if (self.deadFlag) {
            return;
        }

        if (self.isBusy) {
            return;
        }

        var _targetHq = self.targetCharacter as PlayerHQEntity;
        if (_targetHq != null) {
            // This check may clear the target, which is why the target is read again below.
            UpdateCurrentHQTarget();
        }
        _targetHq = self.targetCharacter as PlayerHQEntity;
        if (_targetHq != null) {
            if (self.IsInInteractRange(_targetHq)) {
                if (self.canAttack) {
                    self.Attack();
                }
            }
            else {
                self.UpdateWalking(true);
                // If the step just taken brought it into range, it switches to the idle animation
                // right away.
                if (self.IsInInteractRange(_targetHq)) {
                    self.PlayAnimation(BaseAssetController.AnimationId.idle, null, null, float.MaxValue);
                }
            }
            // While the HQ is the target, the base logic is skipped entirely.
            return;
        }
        base.UpdateBehaviour();
    }

    private void UpdateCurrentHQTarget() {
        var _targetHq = self.targetCharacter as PlayerHQEntity;
        if (_targetHq == null) {
            return;
        }
        // Check if target is dead
        if (_targetHq.deadFlag) {
            // A dead HQ, being off the map, or being attacked each drops the HQ target, so the
            // base behaviour can choose a new one.
            self.targetCharacter = null;
            return;
        }
        // Being attacked clears the target here, but the off-map check below still runs.
        if (self.attackerCharacters.Count > 0) {
            self.targetCharacter = null;
        }
        // Check if target is still inside map boundary
        // else remove player ref
        if (!self.IsOnMap()) {
            self.targetCharacter = null;
            return;
        }
        // Set target to self if other's attack
        if (self.attackerCharacters.Count > 0) {
            self.targetCharacter = null;
            return;
        }
    }
}
