/*
 * Challenge event daily view: once online, it shows the current day's title, number, countdown and
 * bracket, then lets the player browse results from earlier days. Start pops to the event center
 * when no challenge event is active; otherwise ConfigurePastResults fetches the challenge history,
 * removes the ongoing day, orders the rest by day index and lays out one bullet per result.
 * UpdatePastResult draws the entry at the static currentResult, which the arrow clicks move and
 * the rewards click reads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EventDailyLeaderboardController : SceneController
{
    public UILabel titleLabel;

    public UILabel tierLabel;

    public UILabel dayLabel;

    public TimerController dayTimer;

    public GameObject pastDaysContainer;

    public GameObject noPastDaysContainer;

    public UILabel pastDayLabel;

    public UILabel pastPositionLabel;

    public UILabel pastPointsLabel;

    public UILabel pastTierLabel;

    public EventLeaderboardSwitch leftArrowButton;

    public EventLeaderboardSwitch rightArrowButton;

    public GameObject bulletPrefab;

    public Transform bulletsContainer;

    public float bulletSize;

    /// <summary>
    /// Page indicators matching pastResults one-to-one; only the bullet at currentResult is lit.
    /// </summary>
    private EventLeaderboardSwitch[] bullets;

    /// <summary>
    /// Remains an empty list when the history request fails, which shows the no-past-days
    /// container.
    /// </summary>
    private List<ChallengeHistoricalResult> pastResults;

    /// <summary>
    /// Assigned only when the history arrives without error; UpdatePastResult copes with it being
    /// null.
    /// </summary>
    private Dictionary<string, EventDayDM> eventDays;

    /// <summary>
    /// Static, so the selected day survives reloading the scene; a negative value, or one beyond
    /// a shorter list, selects the latest day.
    /// </summary>
    public static int currentResult = 0;

    private IEnumerator Start()
    {
        yield return StartCoroutine(Singleton<InitializationManager>.instance.WaitForOnline());

        // Without an active challenge event, the empty state is shown and the scene pops back;
        // ConfigurePastResults is not started.
        if (!Singleton<SWTDEventManager>.instance.IsEventOfTypeActive(SWTDEventType.CHALLENGE))
        {
            Log.Error("No event available!!!");

            pastDaysContainer.SetActive(false);
            noPastDaysContainer.SetActive(true);

            SceneTransitionManager.PopToScene(SceneRegistry.EventCenterScene);
            yield break;
        }

        EventDayDM currentDay = Singleton<SWTDEventManager>.instance.currentEventDay;
        // With no current day, both labels show day 0 and neither the timer nor the bracket label
        // is set.
        if (currentDay == null)
        {
            titleLabel.SetLocalizationParameters(0);
            dayLabel.SetLocalizationParameters(0);
        }
        else
        {
            titleLabel.SetLocalizationParameters(currentDay.dayIndex);
            dayLabel.SetLocalizationParameters(currentDay.dayIndex);
            dayTimer.SetEndTime(currentDay.endTs);
            // Here the bracket comes from the event manager rather than the user profile; its
            // number forms a key such as "Bracket_1".
            tierLabel.SetLocalizationParameters(Singleton<AppLocalization>.instance.
                Get("Bracket_" + (int)Singleton<SWTDEventManager>.instance.currentBracket));
        }

        StartCoroutine(ConfigurePastResults());
    }

    private IEnumerator ConfigurePastResults()
    {
        pastDaysContainer.SetActive(false);
        noPastDaysContainer.SetActive(false);

        pastResults = new List<ChallengeHistoricalResult>();
        bool ready = false;
        // ready is set in every case, so the wait loop ends as soon as the request answers,
        // whether or not it failed.
        Singleton<SessionManager>.instance.EventHistoricalResults(Singleton<SWTDEventManager>.instance.currentEvent.id, (err, resp) =>
        {
            if (err == null)
            {
                pastResults = new List<ChallengeHistoricalResult>(resp.payload);

                EventDayDM currentDay = Singleton<SWTDEventManager>.instance.currentEventDay;
                if (currentDay != null)
                {
                    // Results for the day still in progress are dropped; that day is covered by
                    // the upper labels.
                    pastResults.RemoveAll(r => r.dayId == currentDay.id);    
                }

                eventDays = Singleton<SWTDEventManager>.instance.managerController.GetEventDays();
                // The comparer reads eventDays, so eventDays is assigned first.
                pastResults.Sort(SortPastResults);
            }
            ready = true;
        });
        while (!ready) yield return 0;

        int n = pastResults.Count;
        pastDaysContainer.SetActive(n > 0);
        noPastDaysContainer.SetActive(n == 0);
        if (n > 0)
        {
            // An out-of-range remembered index falls back to the newest day: with 4 results, an
            // index of -1 or 7 becomes 3.
            if (currentResult < 0 || currentResult >= n)
            {
                currentResult = n - 1;
            }

            // Centres the row by moving the container left half the row width from where it is:
            // with 2 bullets of size 30 it moves 15 left, so the bullets end up at -15 and 15.
            bulletsContainer.AddLocalPosition(0.5f * (n - 1) * bulletSize * Vector3.left);

            bullets = new EventLeaderboardSwitch[n];
            float offset = 0.0f;
            for (int i = 0; i < n; i++)
            {
                GameObject b = Instantiate(bulletPrefab) as GameObject;
                b.transform.parent = bulletsContainer;
                // The parent assignment keeps world scale, so the prefab's local scale is
                // restored.
                b.transform.localScale = bulletPrefab.transform.localScale;
                b.transform.localPosition = offset * Vector3.right;
                offset += bulletSize;
                bullets[i] = b.GetComponent<EventLeaderboardSwitch>();
            }

            UpdatePastResult();
        }
    }

    /// <summary>
    /// Days absent from eventDays come first; otherwise the order is ascending dayIndex, so days 2
    /// and 5 compare as -3.
    /// </summary>
    private int SortPastResults(ChallengeHistoricalResult a, ChallengeHistoricalResult b)
    {
        EventDayDM day1 = eventDays.TryGetValue(a.dayId);
        EventDayDM day2 = eventDays.TryGetValue(b.dayId);

        if (day1 == null && day2 == null)
        {
            return 0;
        }
        if (day1 == null)
        {
            return -1;
        }
        if (day2 == null)
        {
            return 1;
        }

        return day1.dayIndex - day2.dayIndex;
    }

    /// <summary>
    /// The arrows hide at the ends of the list, and exactly one bullet lights. A day missing from
    /// the lookup gives the day label -1.
    /// </summary>
    private void UpdatePastResult()
    {
        leftArrowButton.SetActive(currentResult > 0);
        rightArrowButton.SetActive(currentResult < pastResults.Count - 1);

        for (int i = 0; i < bullets.Length; i++)
        {
            bullets[i].SetActive(currentResult == i);
        }

        ChallengeHistoricalResult result = pastResults[currentResult];
        EventDayDM day = eventDays != null ? eventDays.TryGetValue(result.dayId) : null;
        pastDayLabel.SetLocalizationParameters(day != null ? day.dayIndex : -1);
        pastPositionLabel.text = result.ranking.ToString();
        pastPointsLabel.text = result.points.ToString();
        pastTierLabel.text = Singleton<AppLocalization>.instance.Get("Bracket_" + (int)result.bracket);
    }

    public void OnPreviousResultClick()
    {
        // Never goes below 0.
        currentResult = Mathf.Max(0, currentResult - 1);
        UpdatePastResult();
    }

    public void OnNextResultClick()
    {
        // Never goes past the last result.
        currentResult = Mathf.Min(pastResults.Count - 1, currentResult + 1);
        UpdatePastResult();
    }

    /// <summary>
    /// Fetches the shown day's rewards and pushes the previous-result scene with them as its model.
    /// If the response has an error or no payload, only a log line is written.
    /// </summary>
    public void OnRewardsClick()
    {
        string dayId = pastResults[currentResult].dayId;
        Singleton<SessionManager>.instance.EventLastDayRewards(dayId, (err, resp) =>
        {
            if (err == null && resp.payload != null)
            {
                int sceneToLoad = (int)SceneRegistry.EventPreviousResultScene;
                EventPreviousResultController.Model newModel = new EventPreviousResultController.Model();
                newModel.eventDataCollect = resp.payload;
                SceneTransitionManager.PushToScene((SceneRegistry)sceneToLoad, newModel);
            }
            else
            {
                Log.Error("No rewards for day id = " + dayId);
            }
        });
    }
}   
