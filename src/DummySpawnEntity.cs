/*
 * A spawn entity whose base max HP and speed are set from outside. It stays in its area, never
 * regenerates, and loses one HP per hit whatever the damage. SetBaseMaxHp also refills current HP
 * to the new maximum.
 */
using UnityEngine;

public class DummySpawnEntity : SpawnEntity {
    #region fields and properties

    private float _myMovementSpeed;

    protected override SpawnRelocationType spawnRelocationType {
        get { return SpawnRelocationType.STAY_IN_AREA; }
    }

    public override float movementSpeed {
        get {
            return Mathf.Clamp(Mathf.Max(_myMovementSpeed + movementSpeedPlusQuantity, 0f) * movementSpeedFactor, 0.5f, maxMovementSpeedValue);
        }
    }
    
    private int _baseMaxHp = 1;

    public override int maxHp {
        get {
            float hp = _baseMaxHp;
            // The floor of 1 applies before the factor, and the result rounds up. Example: base 3,
            // bonus 0, factor 1.5 gives 4.5, which becomes 5.
            hp = Mathf.Max(hp + maxHpPlusQuantity, 1) * maxHpFactor;
            return Mathf.CeilToInt(hp);
        }
    }

    #endregion fields and properties

    #region methods

    protected override void UpdateAutoHeal() {
        // do nothing, this spawn doesn't regen.
    }

    public void SetBaseMaxHp(int baseMaxHp) {
        _baseMaxHp = baseMaxHp;
        // Refills current HP to the newly computed maximum.
        currentHp = maxHp;
    }

    public void SetTargetPos(Vector2 pos) {
        // The guard position is set first, then the change handler runs.
        SetGuardPosition(pos);
        OnGuardPositionChanged();
    }

    public void SetMovementSpeed(float _movementSpeed) {
        _myMovementSpeed = _movementSpeed;
    }

    #endregion methods

    #region attack target

    public override void ApplyDamageFromInteracterEntity(AttackParams attackParams) {
        if (deadFlag) {
            return;
        }
        // Each hit removes exactly one HP, ignoring the damage in attackParams; the notifier
        // likewise reports 1.
        currentHp--;
        if (currentHp <= 0) {
            Die(true);
        }
        if (DebugController.areMiniGameDamageNotifiersActive) {
            HpChangeNotifierService.instance.NotifyDamage(attackParams.executioner, this, 1, attackParams.isCritical);
        }
    }

    #endregion attack target
}
