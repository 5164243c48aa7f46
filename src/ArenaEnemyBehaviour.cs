/*
 * Chooses walk and target behaviours for arena enemies and runs them on each update, with an extra
 * retreat mode. Both sniper types get a shooting range measured from their range-detector
 * colliders. EnemyEntity.IsInRange uses that range in place of its own check while
 * hasAlternateRange is true. Retreat runs either on a direct call or after a timer set by
 * SetRetreatTimer, and sends the enemy along a pathfinder path to the nearest enemy spawn point.
 * From then on, UpdateBehaviour skips targeting and only runs the escape walk. Configure must run
 * first, because every other member reads self.
 */
using System.Collections;
using System.Collections.Generic;
using Behaviours.TargetBehaviour;
using UnityEngine;

public class ArenaEnemyBehaviour : BaseEnemyBehaviour {
    /// <summary>
    /// Set once by Retreat and never cleared here. Once set, later Retreat calls return early and
    /// UpdateBehaviour switches to escape mode.
    /// </summary>
    private bool needsToRetreat;

    private bool _hasAlternateRange;
    /// <summary>
    /// Farthest reach of any range-detector collider from the enemy's center, filled by
    /// SetAltenateRange. It stays 0 when no colliders are found.
    /// </summary>
    private float maxShootingRange;

    public bool hasAlternateRange {
        get {
            return _hasAlternateRange;
        }
    }

    public override void Configure(EnemyEntity _self) {
        self = _self;
        // Both sniper types run SetAltenateRange before building the walk behaviour, because the
        // sniper walk behaviour takes maxShootingRange at construction time.
        switch (self.enemyDM.behaviourType) {
            case BehaviourType.SNIPER:
                SetAltenateRange();
                walkBehaviour = new SniperPathfinderWalkBehaviour(self, maxShootingRange);
                targetBehaviour = new ArenaTargetBehaviourComponent(self);
                break;
            case BehaviourType.SNIPER_ACTIVE:
                SetAltenateRange();
                walkBehaviour = new SniperPathfinderWalkBehaviour(self, maxShootingRange);
                targetBehaviour = new ArenaTargetBehaviourComponent(self);
                break;
            default:
                walkBehaviour = new PathfinderWalkBehaviour(self);
                targetBehaviour = new ArenaTargetBehaviourComponent(self);
                break;
        }
    }

    private void SetAltenateRange() {
        _hasAlternateRange = true;
        var ass = self.assetController as Character3DAssetController;
        if (ass != null && ass.rangeDetectorColliders != null) {
            foreach (var col in ass.rangeDetectorColliders) {
                // One collider's reach is its center's distance from the enemy's center plus its
                // radius scaled by the x scale. Example: a collider 3 units away with radius 2 and
                // lossyScale.x 1.5 reaches 3 + 3 = 6.
                var dist = (VectorUtils.GetPosition2D(col.transform.position) - self.centerPosition2D).magnitude + col.radius * col.transform.lossyScale.x;
                maxShootingRange = Mathf.Max(maxShootingRange, dist);
            }
        }
    }

    public bool IsInAlternateRange(CharacterEntity other) {
        // Compares squared lengths, so no square root is needed; with maxShootingRange 6, any
        // squared distance up to 36 counts as in range.
        var sqrMag = (other.centerPosition2D - self.centerPosition2D).sqrMagnitude;
        return sqrMag <= maxShootingRange * maxShootingRange;
    }

    public void Retreat() {
        if (needsToRetreat) {
            return;
        }
        needsToRetreat = true;
        // Because of the guard above, the tint effect is added at most once per enemy.
        ColorTweenEffect tweener = self.gameObject.AddComponent<ColorTweenEffect>();
        tweener.characterEntity = self;
        SpawnEnemyObject nearestSpawnPoint = null;
        var nearestDist = float.MaxValue;
        // Linear scan for the smallest squared distance. The first point seeds the minimum, and on
        // a tie the earlier point is kept.
        foreach (var spawn in DisposableSingleton<MissionController>.instance.map.enemySpawnPoints) {
            var sqrMag = Vector2.SqrMagnitude(self.position2D - VectorUtils.GetPosition2D(spawn.transform.position));
            if (nearestSpawnPoint == null) {
                nearestSpawnPoint = spawn;
                nearestDist = sqrMag;
            } else if (nearestDist > sqrMag) {
                nearestSpawnPoint = spawn;
                nearestDist = sqrMag;
            }
        }
        // With no spawn points, the enemy stays flagged as retreating but gets no escape path.
        if (nearestSpawnPoint == null) {
            Log.Error("there are no exist points");
            return;
        }

        var _pathfinderWalkBehaviour = walkBehaviour as PathfinderWalkBehaviour;
        _pathfinderWalkBehaviour.SetPath(VectorUtils.GetPosition2D(nearestSpawnPoint.transform.position));
        // A null path after SetPath means the spawn point could not be reached; this is only
        // logged.
        if (_pathfinderWalkBehaviour.currentPath == null) {
            Log.Error("exitSpawnPoint not on walkable area: " + nearestSpawnPoint.gameObject.PathName());
        }
    }

    public void SetRetreatTimer(float timeToEscape) {
        // A zero or negative timer starts no timed retreat.
        if (timeToEscape <= 0) {
            return;
        }
        self.StartCoroutine(EscapeCoroutine(timeToEscape));
    }

    public IEnumerator EscapeCoroutine(float timeToEscape) {
        // Runs on the entity's own coroutine host, waits the given time through MiniGameRealTime,
        // then retreats. A retreat that has already started makes the call a no-op.
        yield return self.StartCoroutine(Singleton<MiniGameRealTime>.instance.Wait(timeToEscape));
        Retreat();
    }

    public override void UpdateBehaviour() {
        if (self.deadFlag) {
            return;
        }

        if (self.isBusy) {
            return;
        }
        
        // Retreating enemies can neither target nor be targeted; both flags are re-applied on
        // every update.
        if (needsToRetreat) {
            self.isAbleToTarget = false;
            self.isUntargetable = true;
            (walkBehaviour as PathfinderWalkBehaviour).UpdateEscape();
            return;
        }

        if (targetBehaviour != null) {
            targetBehaviour.UpdateCurrentTarget();
            targetBehaviour.SearchForTarget();
        }

        // Frozen enemies still refresh their targets above but do not move.
        if (walkBehaviour != null && !self.isFrozen) {
            walkBehaviour.UpdateBehaviour();
        }
    }
}
