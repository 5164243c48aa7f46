/*
 * Opens and closes an arena door by counting the enemy entities inside a set of range colliders.
 * Start waits for minigame configuration, sets up the detector, moves each collider to its
 * entity-space position, and then hooks UpdateDoor to both enter and exit events.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class ArenaDoorController : MonoBehaviour {

    public Animator animator;
    public string counterId;
    public AudioClip openSfx;
    public AudioClip closeSfx;
	
    public RangeDetector rangeDetector;
    public SphereCollider[] rangeColliders;

    int cachedCount;
	IEnumerator Start () {
        cachedCount = 0;
        yield return StartCoroutine(MiniGameManager.instance.WaitForConfigure());
        rangeDetector.Configure(rangeColliders, true);
        foreach (var col in rangeColliders)
        {
            col.transform.position = col.transform.GetPosition2D().GetEntityPosition3D();
        }
        rangeDetector.onEntityEnter += UpdateDoor;
        rangeDetector.onEntityExit += UpdateDoor;
	}

    void UpdateDoor(Entity entity)
    {
        // The count is taken again from the detector on every event, so the animator's integer
        // always matches the current number of enemies in range.
        var count = rangeDetector.entitiesInRange.Count(e => e.team == Entity.TEAM.ENEMY);
        animator.SetInteger(counterId, count);

        // cachedCount changes only when an enemy causes a crossing. Going from 0 to 2 plays
        // openSfx and stores 2; going from 2 to 1 plays nothing and leaves 2.
        var counterReached0 = count == 0 && cachedCount > 0;
        var counterReachedGreaterThan0 = count > 0 && cachedCount == 0;

        if (entity.team == Entity.TEAM.ENEMY)
        {
            if (counterReached0 || counterReachedGreaterThan0)
            {
                //Play open or close door sfx
                AudioManager.instance.PlaySfx((count > 0) ? openSfx : closeSfx);
                cachedCount = count;
            }
        }
    }
   
}
