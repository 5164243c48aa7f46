/*
 * Keeps a crowd member's animator cycling through randomly chosen idle triggers, and lets callers
 * fire a random stand trigger. Start hashes the numbered trigger names and then starts the idle
 * loop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CrowdGuyController : MonoBehaviour {

    Animator animator;
    public int numIdleAnimations = 3;
    public int numStandAnimations = 2;
    int noneStateHash = Animator.StringToHash("BaseLayer.None");

    List<int> idleFlags = new List<int>();
    List<int> standFlags = new List<int>();
    
	void Start () {
	    animator = GetComponent<Animator>();
        for (int i = 0; i < numIdleAnimations; i++) {
            // With numIdleAnimations at 3, this hashes idleTrigger0, idleTrigger1 and
            // idleTrigger2.
            idleFlags.Add(Animator.StringToHash("idleTrigger"+i));
        }

        for (int i = 0; i < numStandAnimations; i++) {
            standFlags.Add(Animator.StringToHash("standTrigger" + i));
        }
        StartCoroutine(LoopAnimationCoroutine());
	}

    IEnumerator LoopAnimationCoroutine() {
        // Without an Animator component the loop ends at once.
        if (animator == null) yield break;

        while(true) {
            // The integer Random.Range excludes its upper bound, so the selection falls in
            // 0..numIdleAnimations-1 and matches idleFlags' indices.
            int selection = Random.Range(0, numIdleAnimations);
            animator.SetTrigger(idleFlags[selection]);
            // The first wait lets the animator leave None after the trigger. The second waits for
            // it to return there, so a new idle is chosen only after the previous one ends.
            while (animator.GetCurrentAnimatorStateInfo(0).nameHash == noneStateHash) {
                yield return null;
            }
            while (animator.GetCurrentAnimatorStateInfo(0).nameHash != noneStateHash) {
                yield return null;
            }
            yield return null;
        }
    }

    public void PlayStandAnimation() {
        int selection = Random.Range(0, numStandAnimations);
        animator.SetTrigger(standFlags[selection]);
    }
}
