/*
 * Shows the player's standing in the current event and routes the results button. After waiting
 * for online, a missing or ended event shows only the ended container. Otherwise tier, points and
 * rank come from the event manager, with "-" when no bracket is assigned or a value is null. The
 * button returns to planet selection when there is no event. While the event runs it opens the
 * arena or regular daily leaderboard, and once it has ended it opens the results scene.
 */
using System.Collections;
using UnityEngine;

public class EventCenterCurrentResults : MonoBehaviour
{
    public UILabel points, tier, position;

    public GameObject activeContainer;

    public GameObject endedContainer;

    /// <summary>
    /// Read from the manager on every access, so Start and GotToResult each see the value current
    /// at call time.
    /// </summary>
    private SWTDEventDM currentEvent {  get { return SWTDEventManager.instance.currentEvent; } }

    private IEnumerator Start()
    {
        yield return StartCoroutine(InitializationManager.instance.WaitForOnline());

        if (currentEvent == null || currentEvent.state == SWTDEventState.ENDED)
        {
            activeContainer.SetActive(false);
            endedContainer.SetActive(true);
            yield break;
        }

        activeContainer.SetActive(true);
        endedContainer.SetActive(false);

        var currentbracket = SWTDEventManager.instance.currentBracket;
        // A bracket of -1 means none is assigned, and all three labels show "-".
        if (currentbracket != -1)
        {
            tier.text = AppLocalization.instance.Get("Bracket_" + currentbracket);
            // The null-coalescing fallback shows "-" when the controller returns no value.
            points.text = SWTDEventManager.instance.managerController.GetUserAccumulatedEventPoints() ?? "-";
            position.text = SWTDEventManager.instance.managerController.GetUserRankPosition() ?? "-";
        }
        else
        {
            tier.text = "-";
            points.text = "-";
            position.text = "-";
        }
    }

    public void GotToResult()
    {
        if (currentEvent == null)
        {
            SceneTransitionManager.PopToScene(SceneRegistry.PlanetSelectionScene, new SceneModel());
            return;
        }
        
        if (currentEvent.state != SWTDEventState.ENDED)
        {
            // Resets the leaderboard's static selection to -1 before pushing, so the daily
            // leaderboard opens without a preselected result.
            EventDailyLeaderboardController.currentResult = -1;
            if (currentEvent.sWTDEventType == SWTDEventType.ARENA)
            {
                SceneTransitionManager.PushToScene(SceneRegistry.ArenaDailyLeaderboardScene);
            }
            else {
                SceneTransitionManager.PushToScene(SceneRegistry.EventDailyLeaderboardScene);
            }
            return;
        }
        
        SceneTransitionManager.PushToScene(SceneRegistry.EventResultsScene);
    }
}
