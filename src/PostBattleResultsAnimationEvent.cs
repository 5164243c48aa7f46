/*
 * Handles animation events that count up currency, points and event points: each pauses the
 * Animator, runs the matching controller coroutine and restores the saved speed in its callback.
 */
using UnityEngine;

public class PostBattleResultsAnimationEvent
    : MonoBehaviour
{
    public PostBattleResultsController controller;

    private Animator animator;

    private void Awake()
    {
        animator = GetComponent<Animator>();
    }

    public void UpdateSoftCurrency(int index)
    {
        // Without an Animator the event is ignored and no counter updates.
        if (animator != null)
        {
            // The speed is saved before pausing, so any non-default playback speed comes back.
            var origSpeed = animator.speed;
            animator.speed = 0.0f;
            StartCoroutine(controller.UpdateCurrentSoftCurrency(index, () =>
            {
                animator.speed = origSpeed;
            }));
        }
    }

    public void UpdatePoints(int index)
    {
        if (animator != null)
        {
            var origSpeed = animator.speed;
            animator.speed = 0.0f;
            StartCoroutine(controller.UpdateCurrentPoints(index, () =>
            {
                animator.speed = origSpeed;
            }));
        }
    }

    public void UpdateEventPoints(int index)
    {
        if (animator != null)
        {
            var origSpeed = animator.speed;
            animator.speed = 0.0f;
            StartCoroutine(controller.UpdateCurrentEventPoints(index, () =>
            {
                animator.speed = origSpeed;
            }));
        }
    }
}
