/*
 * Builds the event results table: one row per day of the current event, ordered by day index and
 * paired with the player's historical result for that day, if any. Start shows a loading popup,
 * waits until online, requests the results and polls a flag until the callback fires, then matches
 * results to days by day id and loads the table. The popup is cleared on both the early exit and
 * the normal end.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class EventResultsController : SceneController {

    /// <summary>
    /// One table row: a day of the event and its result, which stays null when the player has none
    /// for that day.
    /// </summary>
    public class DayResultInfo {
        public EventDayDM day;
        public ChallengeHistoricalResult dayResult;
    }

    public ScrollableList table;

    private Dictionary<string, EventDayDM> eventDays;
    private List<DayResultInfo> pastDayResults = new List<DayResultInfo>();

    IEnumerator Start() {
        // The loading popup is cleared after the table loads, or on the early return when no event
        // is active.
        int loadId = LoadingPopupManager.ShowLoadingPopup(0f, LoadingParams.Small);

        yield return StartCoroutine(InitializationManager.instance.WaitForOnline());

        if (!SWTDEventManager.instance.IsAnyEventActive()) {
            LoadingPopupManager.ClearLoadingPopup (loadId);
            SWTDEventManager.instance.ReturnFromEvent();
            yield break;
        }

        eventDays = SWTDEventManager.instance.managerController.GetEventDays();

        // Set by the callback whether or not the request fails. On error pastResults stays empty,
        // and every day shows placeholders.
        bool dataReady = false;
        List < ChallengeHistoricalResult> pastResults = new List<ChallengeHistoricalResult>();
        SessionManager.instance.EventHistoricalResults(SWTDEventManager.instance.currentEvent.id, (Error err, EventGetHistoricalResultResponse resp) => {
            if(err == null) {
                pastResults.AddRange (resp.payload);
                pastResults.Sort(SortPastResults);
            }
            dataReady = true;
        });
        while (!dataReady) {
            yield return null;
        }

        if (eventDays != null) {
            foreach (EventDayDM _day in eventDays.Values) {
                // Event days from other events are skipped, so only days of the current event get
                // rows.
                if(_day.eventId != SWTDEventManager.instance.currentEvent.id) {
                    continue;
                }
                pastDayResults.Add(new DayResultInfo() { day = _day });
            }
        }

        // Sorts by day index, ascending; for example, indexes 3 and 1 give 2, so day 3 is placed
        // after day 1.
        pastDayResults.Sort((DayResultInfo a, DayResultInfo b) => { return a.day.dayIndex - b.day.dayIndex; });

        foreach(DayResultInfo _dayInfo in pastDayResults) {
            // Takes the first result whose dayId equals the day's id, or null when none does.
            _dayInfo.dayResult = pastResults.Find((ChallengeHistoricalResult a) => { return a.dayId == _dayInfo.day.id; });
        }

        table.SetConfigureInstanceDelegate(ConfigureDailyInstance);
        table.ReloadData(pastDayResults.Count);

		LoadingPopupManager.ClearLoadingPopup (loadId);
    }

    void ConfigureDailyInstance (Transform t, int pos) {
        DayResultItemController controller = t.GetComponent<DayResultItemController>();
        controller.Configure(pastDayResults[pos]);
    }

    /// <summary>
    /// Orders results by their day's index. A result whose day is unknown sorts before any result
    /// with a known day, and two unknown days compare as equal.
    /// </summary>
    int SortPastResults(ChallengeHistoricalResult a, ChallengeHistoricalResult b) {
        EventDayDM da = eventDays.TryGetValue(a.dayId);
        EventDayDM db = eventDays.TryGetValue(b.dayId);
        if(da == null && db == null) {
            return 0;
        }else if(da == null) {
            return -1;
        }else if (db == null) {
            return 1;
        }
        return da.dayIndex - db.dayIndex;
    }
}
