/*
 * Runs a tower that shoots several enemies per volley. On each frame that the tower is not busy,
 * not upgrading, active and able to attack, Update rebuilds the shared targets list through
 * FindNewTargets. That search filters the range detector's entities and ranks them by path
 * progress, and Update attacks once any of them is in range. Attack launches AttackCoroutine,
 * which fires towerDM.targetsAmount shots across the list with delayBetweenShots between them.
 * While shots remain after a pass, the coroutine refills the list with a fresh search.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MultiTargetRangeTowerEntity : RangeTowerEntity
{
    /// <summary>
    /// Shared by three methods: Update replaces it, FindNewTargets reads it to cap the search and
    /// to skip names already held, and AttackCoroutine walks, clears and replaces it between
    /// passes.
    /// </summary>
    public List<CharacterEntity> targets;

    public MultiTargetRangeTowerEntity()
    {
        this.targets = new List<CharacterEntity>();
    }

    /// <summary>
    /// Ranks anything without a walk module (not an enemy, or an enemy with no module) below every
    /// walker. The float difference is cast to int, so progress 80 vs 30 yields 50, while 42.7 vs
    /// 42.1 truncates to 0 and the two compare as equal.
    /// </summary>
    private int CompareEnemyByDistanceMoreIsBest(CharacterEntity first, CharacterEntity second)
    {
        EnemyEntity firstEnemy = first as EnemyEntity;
        EnemyEntity secondEnemy = second as EnemyEntity;

        SplineWalkingModule firstWalk = firstEnemy != null ? firstEnemy.walkModule : null;
        SplineWalkingModule secondWalk = secondEnemy != null ? secondEnemy.walkModule : null;

        if (firstWalk == null)
        {
            if (secondWalk == null)
                return 0;
            return -1;
        }

        if (secondWalk == null)
        {
            return 1;
        }

        return (int)(firstWalk.progressPercentage - secondWalk.progressPercentage);
    }

    /// <summary>
    /// Negated so that List.Sort, which sorts ascending, puts the furthest-along enemy first and
    /// non-walkers last: 80 vs 30 gives -50, so 80 comes before 30.
    /// </summary>
    private int CompareEnemyByDistanceLessIsBest(CharacterEntity first, CharacterEntity second)
    {
        return CompareEnemyByDistanceMoreIsBest(first, second) * -1;
    }

    /// <summary>
    /// Builds a fresh list on each call, best first, holding at most towerDM.targetsAmount
    /// characters; callers assign it to targets rather than merge it.
    /// </summary>
    private List<CharacterEntity> FindNewTargets()
    {
        List<CharacterEntity> validTargets = new List<CharacterEntity>();

        if (rangeDetector.entitiesInRange.Count == 0)
        {
            return validTargets;
        }

        for (int i = 0; i < rangeDetector.entitiesInRange.Count; i++)
        {
            // This cap reads the tower's current targets list, not validTargets, so the result
            // depends on what the caller left there; AttackCoroutine clears the list before it
            // searches.
            if (this.targets.Count >= this.towerDM.targetsAmount)
            {
                break;
            }

            CharacterEntity character = rangeDetector.entitiesInRange[i] as CharacterEntity;

            if (character == null || character.deadFlag) // remove invalid targets
                continue;

            if (character.isUntargetable) // remove untargetable targets
                continue;

            if (character is DroneEntity) // remove drone targets
                continue;

            if (IsAdversary(character) == false) // remove allies targets
                continue;

            if (character.IsOnMap() == false) // remove out of map targets
                continue;

            if (canAttackFliers == false && character.isFlier) // remove fliers targets
                continue;

            if (IsInInteractRange(character) == false) // remove targets that are still in the attack delay range
                continue;

            // Matches by name against the current targets, so a character whose name equals a held
            // target's name is skipped.
            if (this.targets.FindIndex(s => (s != null && s.name == character.name)) >= 0) // avoid duplicated elements
                continue;

            if ((character as EnemyHQEntity) != null) // remove enemy headquarters (backwards compatibility)
                continue;

            validTargets.Add(character);
        }

        validTargets.RemoveAll(s => s == null);

        if (validTargets.Count == 0)
            return validTargets;

        validTargets.Sort(this.CompareEnemyByDistanceLessIsBest);

        // Example: with targetsAmount 3 and five valid enemies it returns the three with the most
        // progress; with two valid enemies it returns both.
        return validTargets.GetRange(0, Mathf.Clamp(this.towerDM.targetsAmount, 0, validTargets.Count));
    }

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
        
        this.targets = this.FindNewTargets();

        if (this.targets.Count == 0)
        {
            return;
        }

        // A single target passing IsInRange is enough to start a volley against the whole list.
        for (int i = 0, count = this.targets.Count; i < count; i++)
        {
            if (IsInRange(this.targets[i]))
            {
                Attack();
                break;
            }
        }
    }

    /// <summary>
    /// The coroutine keeps running after Attack returns, so UpdateNextAttackTime is called when the
    /// volley starts, not when it ends.
    /// </summary>
    public override void Attack()
    {
        StartCoroutine(AttackCoroutine(this.towerDM.targetsAmount, this.towerDM.delayBetweenShots));

        UpdateNextAttackTime();
    }

    /// <summary>
    /// Example with 3 bullets and one living target: the first pass fires 1 shot and leaves 2. The
    /// list is then cleared and searched again; the same enemy can come back because the duplicate
    /// check now sees an empty list. After the delay it fires again, and this repeats until 3 shots
    /// are fired or no target is found. Null or dead targets cost no bullet.
    /// </summary>
    IEnumerator AttackCoroutine(int bulletsToFire, float delayBetweenShots)
    {
        while(this.isBusy) // wait until this busy state is completed
        {
            Log.Debug("Waiting for busy state to complete ... - Init state");
            yield return null;
        }

        int bulletsFired = 0;

        while (bulletsFired < bulletsToFire)
        {
            int entityCount = 0;

            while (entityCount < this.targets.Count)
            {
                CharacterEntity target = this.targets[entityCount];

                Log.Debug(this, "Begin attack against target: {0}", target);

                if (target == null || target.deadFlag)
                {
                    Log.Debug("Skipping target ... is null or dead ...");
                    entityCount++;
                    continue;
                }
                else if (this.useAutoAttack)
                {
                    AttackCharacter(target, currentAttackAction);
                }
                else
                {
                    UseSpecialPowerOnTarget(target);
                }

                bulletsFired++;

                // Each shot's busy state must finish before the delay or the next shot starts.
                while (this.isBusy) // wait until this busy state is completed
                {
                    yield return null;
                }

                if (bulletsFired < bulletsToFire)
                {
                    if (entityCount + 1 < this.targets.Count) // there is at least 1 more target to follow
                    {
                        CharacterEntity nextTarget = this.targets[entityCount + 1];

                        if (nextTarget != null)
                            Log.Debug("Following next target until fire: {0}, {1}", nextTarget.name, delayBetweenShots);

                        yield return StartCoroutine(MiniGameRealTime.instance.Wait(delayBetweenShots));
                    }
                }

                entityCount++;
            }

            int bulletsLeft = bulletsToFire - bulletsFired;

            if (bulletsLeft <= 0) // no more bullets to fire, exit loop
                break;

            this.targets.Clear();

            Log.Debug("Search new target! Bullets left: {0}", bulletsLeft);

            this.targets = this.FindNewTargets();

            int foundTargets = this.targets.Count;

            if (foundTargets == 0)
            {
                Log.Debug("No targets left ... unable to continue... bullets left: {0}", bulletsLeft);
                break;
            }

            // Keeps one pass from firing more than the bullets left: with 2 left and 3 found, the
            // first 2 are kept.
            if (foundTargets > bulletsLeft)
            {
                this.targets.RemoveRange(bulletsLeft, (foundTargets - bulletsLeft));
            }

            yield return StartCoroutine(MiniGameRealTime.instance.Wait(delayBetweenShots));
        }
    }

    /// <summary>
    /// Fires the active skill at the target's 2D position in place of a normal attack; does nothing
    /// for a null or dead target.
    /// </summary>
    protected void UseSpecialPowerOnTarget(CharacterEntity target)
    {
        if (target == null || target.deadFlag)
            return;

        UseSkillsOnTarget(target.position2D, (InteractAction)this.currentAttackAction, this.activeSkill, false);
    }

}
