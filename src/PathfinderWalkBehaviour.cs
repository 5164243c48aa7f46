/*
 * Moves an enemy toward its target along NavMesh2D paths. UpdatePath rebuilds currentPath at most
 * once every 0.35 seconds of MiniGameRealTime, and only when the target has moved off the path's
 * last point. UpdateBehaviour then attacks when the enemy is in interact range and standing on
 * path colliders, runs while a path exists, and idles otherwise. A path emptied by walking counts
 * as arrival and is set to null.
 */
using System.Collections.Generic;
using UnityEngine;

public class PathfinderWalkBehaviour : BaseWalkBehaviour
{
    protected const float TIME_BETWEEN_PATH_UPDATES_SECS = 0.35f;

    public List<Vector2> currentPath;
    /// <summary>
    /// Starts at 0, so no path is built until the clock passes 0.35 seconds.
    /// </summary>
    protected float lastPathUpdateTime;

    /// <summary>
    /// walkModule must be a PathfindingWalkingModule; otherwise the as-cast gives null and the
    /// registration call throws.
    /// </summary>
    public PathfinderWalkBehaviour(EnemyEntity _self)
    : base(_self) {
        PathfindingWalkingModule walkingModule = self.walkModule as PathfindingWalkingModule;
        walkingModule.SetPathfinderWalkBehaviour(this);
    }

    public override void UpdateBehaviour()
    {
        UpdatePath();

        if (self.targetCharacter != null && self.IsInInteractRange(self.targetCharacter) && DisposableSingleton<InputManager>.instance.CollidesWithPathColliders(self.position2D))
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

    public void UpdateEscape()
    {
        if (currentPath != null)
        {
            if (currentPath.Count > 0)
            {
                self.PlayAnimation(BaseAssetController.AnimationId.run);
                self.UpdateWalking();
            }
            else
            {
                currentPath = null;
            }
        }
        if (currentPath == null)
        {
            // Escape is called once the path is used up, or right away when there was no path.
            self.Escape();
        }
    }

    protected void UpdatePath()
    {
        if (self.targetCharacter == null)
        {
            currentPath = null;
            return;
        }

        if (currentPath != null && currentPath.Count == 0)
        {
            currentPath = null;
        }
        if (lastPathUpdateTime + TIME_BETWEEN_PATH_UPDATES_SECS > Singleton<MiniGameRealTime>.instance.time)
            return;

        lastPathUpdateTime = Singleton<MiniGameRealTime>.instance.time;

        if (self.IsInInteractRange(self.targetCharacter) && DisposableSingleton<InputManager>.instance.CollidesWithPathColliders(self.position2D))
        {
            return;
        }

        // Compares the stored endpoint with the target's live position, so any target movement
        // forces a fresh path.
        if (currentPath != null && currentPath[currentPath.Count - 1] != self.targetCharacter.position2D)
        {
            currentPath = null;
        }
        if (currentPath != null)
            return;

        SetPath(self.targetCharacter.position2D);
        // If no path could be built, the target's position is corrected and the search retried
        // once.
        if (currentPath == null && self.targetCharacter.CorrectPosition())
        {
            SetPath(self.targetCharacter.position2D);
        }
    }

    public void SetPath(Vector2 destinationPos)
    {
        currentPath = NavMesh2D.GetSmoothedPath(self.position2D, destinationPos);
        if (currentPath != null && currentPath.Count == 0)
        {
            currentPath = null;
        }
        if (currentPath == null && self.CorrectPosition())
        {
            Log.Warning("PathfinderWalkBehaviour.SetPath: Position Corrected");
            currentPath = NavMesh2D.GetSmoothedPath(self.position2D, destinationPos);
            if (currentPath != null && currentPath.Count == 0)
            {
                currentPath = null;
            }
        }
        if (currentPath == null)
        {
            // With no path at all, the entity still turns toward the destination.
            self.FaceTowards(destinationPos);
        }
    }
}
