/*
 * Drives the event hub screen. The scene transition waits for every prefab in prefabsToCheck to
 * report its asset ready, then runs the base transition. Start waits for online status and
 * refreshes the current event's user data, then waits for that transition before filling the
 * screen. The on/off containers, day label and timer depend on whether a current event day exists,
 * and the continue button shows only for an active event. The buttons route to the challenge or
 * arena board, or to the help scene with a preset page.
 */
using System;
using System.Collections;

using System.Collections.Generic;

using System.Linq;

using UnityEngine;

public class EventCenterController : SceneController
{   
    public PrefabProxy[] prefabsToCheck;
    /// <summary>
    /// Set by OnBeginTransitionIn once the prefabs and the base transition are done; Start polls it
    /// each frame so the UI is filled only after the transition finishes.
    /// </summary>
    private bool loadDone = false;

    public GameObject continueButton;
    public UILabel dayEndsInLabel;

    public GameObject eventOffContainer;
    public GameObject eventOnContainer;
    
    public TimerController dayTimerController;

    public override IEnumerator OnBeginTransitionIn ()
    {
        if (prefabsToCheck != null && prefabsToCheck.Length > 0)
        {
            for (int i=0; i < prefabsToCheck.Length; i++)
            {
                // Polls once per frame, so a proxy that never becomes ready holds the transition
                // here indefinitely.
                while (prefabsToCheck[i].AssetReady == false)
                    yield return null;
            }
        }

        yield return StartCoroutine(base.OnBeginTransitionIn());
        loadDone = true;
    }
    
    private IEnumerator Start()
    {
        yield return StartCoroutine(InitializationManager.instance.WaitForOnline());

        yield return StartCoroutine(SWTDEventManager.instance.RefreshCurrentEventUserDataCoroutine());

        while(loadDone == false)
            yield return null;
        
        var currentEvent = SWTDEventManager.instance.currentEvent;
        var currentDayDM = SWTDEventManager.instance.currentEventDay;
        eventOffContainer.SetActive(currentDayDM == null);
        eventOnContainer.SetActive(currentDayDM != null);

        if (currentDayDM != null)
        {
            // The localized format string receives the day index as its {0} argument.
            dayEndsInLabel.text = string.Format(AppLocalization.instance.Get("Event_Ends_in"), currentDayDM.dayIndex);
            dayTimerController.SetEndTime(currentDayDM.endTs);
        }

        continueButton.SetActive(currentEvent != null && currentEvent.state == SWTDEventState.ACTIVE);

        TriggerFirstTimeHelpPopUp();

        // Started without yielding, so the day-end check keeps running alongside the screen.
        StartCoroutine(SWTDEventManager.instance.CheckDayEndCoroutine());
    }

    private void TriggerFirstTimeHelpPopUp()
    {
        var kvs = KeyValueStorage.Instance(KeyValueStorage.Storage.HOW_TO_PLAY_PAGES);
        // The flag is stored only when the popup's callback runs, so the help popup appears on
        // each visit until then.
        if (!kvs.Contains("FIRST_TIME_HELP_SHOWN"))
        {
            PopupManager.ShowPopup(PopupDataModel.Ok("", "", () =>
            {
                kvs.SetValueAsync("FIRST_TIME_HELP_SHOWN", true);
            }, SceneRegistry.EventHowToPlayFirstTimeHelpPopUpScene));
        }
    }
    
    public void GotToEvent()
    {
        var currentEvent = SWTDEventManager.instance.currentEvent;

        if (currentEvent == null)
        {
            Log.Warning("Event null .. not sure what to do");
            return;
        }

        // Event types other than CHALLENGE and ARENA fall through without navigating anywhere.
        switch (currentEvent.sWTDEventType)
        {
            case SWTDEventType.CHALLENGE:
                SceneTransitionManager.PushToScene(SceneRegistry.PreBattleEventBoardScene);
                break;

            case SWTDEventType.ARENA:
                SceneTransitionManager.PushToScene(SceneRegistry.PreBattleArenaBoardScene);
                break;
        }
    }
    
    public void GotToEventHelp()
    {
        const int goTo = (int)SceneRegistry.EventHowToPlay;
        var model = new EventHowToPlayController.Model();
        // The help page id from the event control vars tells the how-to-play scene which page to
        // open.
        model.eventPageIdToGo = ClientDataModel.current.eventControlVarsDM.eventMainRewardHowToGetHelpPageId;

        SceneTransitionManager.PushToScene((SceneRegistry)goTo, model);
    }
}
