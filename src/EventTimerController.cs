/*
 * Once online, starts the timer counting to the current event's end timestamp; with no current
 * event it logs a warning and leaves the timer unset.
 */
using System.Collections;

using UnityEngine;


public class EventTimerController : MonoBehaviour
{
    public TimerController timer;
    SWTDEventDM eventDM;

    private UserProfile userProfile { get { return UserProfileManager.instance.userProfile; } }

    private IEnumerator Start()
    {
        yield return StartCoroutine(InitializationManager.instance.WaitForOnline());

        eventDM = SWTDEventManager.instance.currentEvent;

        if (eventDM != null)
            timer.SetEndTime(eventDM.endTimeTs);
        else
            Log.Warning("EventDay is not set");
    }
}
