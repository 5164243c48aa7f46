/*
 * Animates a target mark. StartMark sets the Enabled flag, then fires the Locked trigger after
 * lockedTimePercent of the delay. With autoStart the mark also clears itself at the end of the
 * delay and starts again whenever the object is re-enabled.
 */
using System.Collections;
using UnityEngine;

using System;

public class EventArenaMortarMarkController : MonoBehaviour
{
    private enum MarkStates
    {
        Enabled,
        Locked
    }

    public Animator markAnimator;

    public float secondsToFire = 5;
    public bool autoStart;
    [Range(0.1f, 1.0f)]
    public float lockedTimePercent = 0.1f;

    private bool alreadyStarted;

    private void Start()
    {
        if (autoStart)
        {
            StopAllCoroutines();
            StartMark(secondsToFire);
            alreadyStarted = true;
        }
    }

    private void OnEnable()
    {
        if (alreadyStarted)
        {
            Start();
        }
    }


    public void StartMark(float delaySeconds)
    {
        secondsToFire = delaySeconds;
        StartCoroutine(StartMarkCoroutine());
    }

    private IEnumerator StartMarkCoroutine()
    {
        markAnimator.SetBool(MarkStates.Enabled.ToString(), true);
        // For example, a 3 second delay with lockedTimePercent 0.1 locks after 0.3 seconds and,
        // with autoStart, stops after the remaining 2.7 seconds.
        float timeToLock = lockedTimePercent * secondsToFire;
        yield return StartCoroutine(Singleton<MiniGameRealTime>.instance.Wait(timeToLock));

        markAnimator.SetTrigger(MarkStates.Locked.ToString());

        if (autoStart)
        {
            yield return StartCoroutine(Singleton<MiniGameRealTime>.instance.Wait(secondsToFire - timeToLock));

            StopMark();
        }
    }

    public void StopMark()
    {
        markAnimator.SetBool(MarkStates.Enabled.ToString(), false);
    }
}
