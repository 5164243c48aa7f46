/*
 * Runs a single-target tower. On each frame that it is idle and able to attack, it picks one
 * target from its range detector and attacks it once that target is in range.
 */
using Debug = UnityEngine.Debug;
using UnityEngine;

public class RangeTowerEntity : TowerEntity
{
    void Update()
    {
        if (this.isBusy || this.isUpgrading || !this.isActive)
        {
            return;
        }

        if (this.canAttack == false)
        {
            return;
        }

        this.targetCharacter = this.FindTarget();

        if (this.targetCharacter == null)
        {
            return;
        }

        if (IsInRange(this.targetCharacter))
        {
            Attack();
        }
    }

    /// <summary>
    /// Starts from the current target if it is still valid, then scans the detector. A candidate
    /// replaces the pick unless its targetingPriority is lower, so ties go to the later candidate.
    /// Example: current target at priority 2, then A 2, B 3 and C 3 in list order ends on C.
    /// </summary>
    protected virtual CharacterEntity FindTarget()
    {
        CharacterEntity foundTarget = CanTarget(this.targetCharacter) ? this.targetCharacter : null;

        for (int i = 0; i < rangeDetector.entitiesInRange.Count; i++)
        {
            CharacterEntity character = rangeDetector.entitiesInRange[i] as CharacterEntity;

            if (!CanTarget(character))
            {
                continue;
            }

            if (foundTarget != null && character.targetingPriority < foundTarget.targetingPriority)
            {
                continue;
            }

            foundTarget = character;
        }

        return foundTarget;
    }

    /// <summary>
    /// Applies the same filters as the multi-target search, without its duplicate-name check.
    /// </summary>
    private bool CanTarget(CharacterEntity character)
    {
        if (character == null || character.deadFlag) // remove invalid targets
            return false;

        if (character.isUntargetable) // remove untargetable targets
            return false;

        if (character is DroneEntity) // remove drone targets
            return false;

        if (IsAdversary(character) == false) // remove allies targets
            return false;

        if (character.IsOnMap() == false) // remove out of map targets
            return false;

        if (canAttackFliers == false && character.isFlier) // remove fliers targets
            return false;

        if (IsInInteractRange(character) == false) // remove targets that are still in the attack delay range
            return false;

        if ((character as EnemyHQEntity) != null) // remove enemy headquarters (backwards compatibility)
            return false;

        return true;
    }

}
