/*
 * Arena daily view: once online, it shows the current day's title, day number, countdown and the
 * player's bracket, then loads the player's results for earlier days so they can be browsed one at
 * a time. Start leaves for the event center when no arena event is active. Otherwise it starts
 * ConfigurePastResults, which fetches the history, drops the ongoing day, sorts by day index and
 * builds one bullet per result. UpdatePastResult redraws the arrows, bullets and labels for the
 * index in the static currentResult, which the arrow handlers move and the rewards handler reads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ArenaDailyLeaderboardController : SceneController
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
    /// One page indicator per past result, in the same order as pastResults; bullet i is lit only
    /// while currentResult equals i.
    /// </summary>
    private EventLeaderboardSwitch[] bullets;

    /// <summary>
    /// Starts empty and stays empty if the history request fails, which leads to the no-past-days
    /// state.
    /// </summary>
    private List<EventHistoricalResult> pastResults;

    /// <summary>
    /// Day lookup by day id, assigned only on a successful history response; it stays null
    /// otherwise, which UpdatePastResult checks.
    /// </summary>
    private Dictionary<string, EventDayDM> eventDays;

    /// <summary>
    /// Static, so the selected past day survives reloading the scene; a negative value means "start
    /// at the latest day"; it is clamped to the list when the history loads on a later visit.
    /// </summary>
    public static int currentResult = 0;

    private IEnumerator Start()
    {
        yield return StartCoroutine(Singleton<InitializationManager>.instance.WaitForOnline());
        UserProfile userProf = Singleton<UserProfileManager>.instance.userProfile;
        // With no arena event, the empty state is shown and the scene pops back; the yield break
        // also keeps ConfigurePastResults from starting.
        if (!Singleton<SWTDEventManager>.instance.IsEventOfTypeActive(SWTDEventType.ARENA))
        {
            Log.Error("No event available!!!");

            pastDaysContainer.SetActive(false);
            noPastDaysContainer.SetActive(true);

            SceneTransitionManager.PopToScene(SceneRegistry.EventCenterScene);
            yield break;
        }

        ArenaEventBasicData data = userProf.arenaEventUserData;

        EventDayDM currentDay = Singleton<SWTDEventManager>.instance.currentEventDay;
        // Without a current day the labels show day 0, and the countdown and bracket label are
        // left as they are.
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
            // The bracket's numeric value builds the localization key, so bracket 2 looks up
            // "Bracket_2".
            tierLabel.SetLocalizationParameters(Singleton<AppLocalization>.instance.Get("Bracket_" + (int)data.currentBracket));
        }

        StartCoroutine(ConfigurePastResults());
    }

    private IEnumerator ConfigurePastResults()
    {
        // Both containers stay hidden while the request is pending, so neither state shows before
        // the answer.
        pastDaysContainer.SetActive(false);
        noPastDaysContainer.SetActive(false);

        pastResults = new List<EventHistoricalResult>();
        bool ready = false;
        // The callback sets ready whether or not there was an error, so the wait below always ends
        // once the request answers.
        Singleton<SessionManager>.instance.ArenaHistoricalResults(Singleton<SWTDEventManager>.instance.currentEvent.id, (err, resp) =>
        {
            if (err == null)
            {
                pastResults = new List<EventHistoricalResult>(resp.payload);

                EventDayDM currentDay = Singleton<SWTDEventManager>.instance.currentEventDay;
                if (currentDay != null)
                {
                    // The ongoing day is shown by the top of the screen, so it is left out of the
                    // browsable history.
                    pastResults.RemoveAll(r => r.dayId == currentDay.id); 
                }

                eventDays = Singleton<SWTDEventManager>.instance.managerController.GetEventDays();
                // eventDays must be assigned before sorting because the comparer reads it.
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
            // Clamps the remembered index to the list: a stored 5 with 3 results becomes 2, the
            // latest day.
            if (currentResult < 0 || currentResult >= n)
            {
                currentResult = n - 1;
            }

            // Shifts the container left, relative to where it is, by half the row's width so the
            // row is centred. With n = 3 and bulletSize = 20 it moves 20 left and the bullets sit
            // at 0, 20 and 40, giving centres -20, 0 and 20.
            bulletsContainer.AddLocalPosition(0.5f * (n - 1) * bulletSize * Vector3.left);

            bullets = new EventLeaderboardSwitch[n];
            float offset = 0.0f;
            for (int i = 0; i < n; i++)
            {
                // Setting parent keeps the world scale, so the local scale is set back to the
                // prefab's afterwards.
                GameObject b = Instantiate(bulletPrefab) as GameObject;
                b.transform.parent = bulletsContainer;
                b.transform.localScale = bulletPrefab.transform.localScale;
                b.transform.localPosition = offset * Vector3.right;
                offset += bulletSize;
                bullets[i] = b.GetComponent<EventLeaderboardSwitch>();
            }

            UpdatePastResult();
        }
    }

    /// <summary>
    /// Results whose day is missing from eventDays sort before known days. Known days order by
    /// dayIndex, so day 3 against day 1 returns 2 and day 1 comes first.
    /// </summary>
    private int SortPastResults(EventHistoricalResult a, EventHistoricalResult b)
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
    /// The left arrow shows only after the first result and the right arrow only before the last,
    /// so with one result both are hidden. An unknown day gives the day label -1.
    /// </summary>
    private void UpdatePastResult()
    {
        leftArrowButton.SetActive(currentResult > 0);
        rightArrowButton.SetActive(currentResult < pastResults.Count - 1);

        for (int i = 0; i < bullets.Length; i++)
        {
            bullets[i].SetActive(currentResult == i);
        }

        EventHistoricalResult result = pastResults[currentResult];
        EventDayDM day = eventDays != null ? eventDays.TryGetValue(result.dayId) : null;
        pastDayLabel.SetLocalizationParameters(day != null ? day.dayIndex : -1);
        pastPositionLabel.text = result.ranking.ToString();
        pastPointsLabel.text = result.points.ToString();
        pastTierLabel.text = Singleton<AppLocalization>.instance.Get("Bracket_" + (int)result.bracket);
    }

    public void OnPreviousResultClick()
    {
        // Clamped at 0, so a click on the first result only redraws.
        currentResult = Mathf.Max(0, currentResult - 1);
        UpdatePastResult();
    }

    public void OnNextResultClick()
    {
        // Clamped to the last index, so a click on the latest result only redraws.
        currentResult = Mathf.Min(pastResults.Count - 1, currentResult + 1);
        UpdatePastResult();
    }

    /// <summary>
    /// Asks for the rewards of the shown day. A response with a payload pushes the previous-result
    /// scene with that payload as its model; an error or an empty payload is only logged.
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
