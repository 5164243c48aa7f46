/*
 * Pathfinding walker for a sniper that retreats under pressure. Once some attacker has stayed
 * within detectionRange for longer than arenaSniperSecsBeforeRunAway, the sniper enters run-away
 * mode, picks an escape point and walks there. When that path is used up it returns to chasing and
 * shooting. Both modes share lastPathUpdateTime, so path work happens at most once every 0.35
 * seconds.
 */
using System.Collections.Generic;
using UnityEngine;

public class SniperPathfinderWalkBehaviour : PathfinderWalkBehaviour
{
    private float maxShootingRange;
    private bool needsToRunAway;
    private bool hasRunAwayPosition;
    private float lastTimeNotBeingAttacked;

    public SniperPathfinderWalkBehaviour(EnemyEntity _self, float _maxShootingRange)
    : base(_self)
    {
        maxShootingRange = _maxShootingRange;
    }

    public override void UpdateBehaviour()
    {
        if (!needsToRunAway)
        {
            bool isBeingAttacked = false;
            foreach(CharacterEntity character in self.attackerCharacters)
            {
                float sqrDistance = (character.centerPosition2D - self.centerPosition2D).sqrMagnitude;
                // An attacker exactly at detectionRange counts as close.
                if (sqrDistance <= self.detectionRange * self.detectionRange)
                {
                    isBeingAttacked = true;
                }
            }
            if (!isBeingAttacked)
                lastTimeNotBeingAttacked = Singleton<MiniGameRealTime>.instance.time;
            // lastTimeNotBeingAttacked advances only on updates without a close attacker. With a
            // 3-second setting, last free at 10.0 and now at 13.1, the sniper flees.
            if (lastTimeNotBeingAttacked + ClientDataModel.current.generalConfigDM.arenaSniperSecsBeforeRunAway < Singleton<MiniGameRealTime>.instance.time)
            {
                needsToRunAway = true;
                hasRunAwayPosition = false;
                currentPath = null;
            }
        }
        if (!needsToRunAway)
            UpdatePath();
        else
            UpdateEscapePath();

        // Attacking is suppressed during run-away, so the sniper only runs or idles until it
        // reaches its escape point.
        if (self.targetCharacter != null && self.IsInInteractRange(self.targetCharacter) && !needsToRunAway && DisposableSingleton<InputManager>.instance.CollidesWithPathColliders(self.position2D))
        {
            if (self.canAttack)
                self.Attack();
            else
                self.PlayAnimation(BaseAssetController.AnimationId.idle);
        }
        else if (currentPath != null) {
            self.PlayAnimation(BaseAssetController.AnimationId.run);
            self.UpdateWalking();
        }
        else
        {
            self.PlayAnimation(BaseAssetController.AnimationId.idle);
        }
    }

    private void GetEscapeDestination()
    {
        //A sniper keeps on shooting to a random direction while going backwards to keep its distance
        Vector2 dir = new Vector2(Random.Range(-1f, 1f), Random.Range(-1f, 1f));
        
        //If there are attackers, we should go the opposite direction
        if (self.attackerCharacters.Count > 0)
        {
            Vector2 prev = Vector2.zero;
            // Averages attacker positions with equal weights: attackers at (0,0) and (4,2) give
            // (2,1). The sniper heads away from that point, with a quarter-strength random jitter
            // added.
            float weight = 1f / self.attackerCharacters.Count;
            foreach(CharacterEntity character in self.attackerCharacters)
            {
                prev += character.position2D * weight;
            }
            if (prev != self.position2D)
            {
                Vector2 newDir = (prev - self.position2D);
                Vector2 normalized = newDir.normalized;
                dir = -normalized + dir * 0.25f;
            }
        }
        dir.Normalize();

        //If the dir calculated is not valid because there is a wall in the opositve direction
        //we need to follow the wall
        float cross = Random.value < 0.5 ? 1 : -1;
        // Perpendicular to dir, turned left or right at random. Candidates are tried in this
        // order: away, one side, the other side, then back toward the attackers.
        var crossDirLeft = new Vector2(cross * dir.y, -cross * dir.x);
        List<Vector2> dirs = new List<Vector2> {
            dir,
            crossDirLeft,
            -crossDirLeft,
            -dir
        };
        float dis = -1;
        // Caps the run at the shooting range and at the distance covered during the configured
        // run-away time: range 40 with 2 seconds at speed 15 gives 30.
        float maxDis = Mathf.Min(maxShootingRange, ClientDataModel.current.generalConfigDM.arenaSniperRunAwayDurationSecs * self.movementSpeed);
        Vector2 normalDir = Vector2.zero;
        for (int i = 0; i < dirs.Count; i++)
        {
            float currentDist = GetEscapeDistance(dirs[i]);
            if (dis < currentDist)
            {
                dis = currentDist;
                normalDir = dirs[i];
            }
            if (dis > maxDis)
            {
                dis = maxDis;
                break;
            }
        }
        float escapeMinDistance = 10f;
        // Stops 10 units short of the obstacle or the cap, so with dis 30 the point lies 20 units
        // along the chosen direction. If no path is found, hasRunAwayPosition stays false and the
        // next throttled update tries again.
        if (dis > escapeMinDistance)
        {
            Vector2 newTarget = self.position2D + normalDir * (dis - escapeMinDistance);
            SetPath(newTarget);
            if (currentPath != null)
                hasRunAwayPosition = true;
        }
    }

    private float GetEscapeDistance(Vector2 dir)
    {
        LayerMask defaultMask = LayerMask.GetMask("CollisionObjects");
        RaycastHit2D hit = Physics2D.Raycast(self.position2D, dir, float.MaxValue, defaultMask);
        return (hit.point - self.position2D).magnitude;
    }

    private void UpdateEscapePath()
    {
        if (lastPathUpdateTime + TIME_BETWEEN_PATH_UPDATES_SECS > Singleton<MiniGameRealTime>.instance.time)
            return;

        lastPathUpdateTime = Singleton<MiniGameRealTime>.instance.time;

        if (!hasRunAwayPosition)
        {
            GetEscapeDestination();
            return;
        }
        if (currentPath != null && currentPath.Count == 0)
        {
            currentPath = null;
        }
        if (currentPath == null)
        {
            needsToRunAway = false;
            hasRunAwayPosition = false;
            // Resetting the timer makes the sniper wait the full delay again before another
            // retreat.
            lastTimeNotBeingAttacked = Singleton<MiniGameRealTime>.instance.time;
        }
    }
}
