/*
 * Fills one row of the event results table for a single day and opens that day's rewards on
 * request. A day with no result shows "_" placeholders and hides the rewards button, which is the
 * only way to reach OnSeeRewardsClick.
 */
using UnityEngine;

public class DayResultItemController : MonoBehaviour {

    public UILabel positionLabel;
    public UILabel dayLabel;
    public UILabel pointsLabel;
    public UILabel tierLabel;
    public GameObject rewardsButton;

    /// <summary>
    /// Result for the shown day. It is null when the player has none, and OnSeeRewardsClick reads
    /// its dayId.
    /// </summary>
    private ChallengeHistoricalResult result;

    public void Configure(EventResultsController.DayResultInfo _dayInfo) {
        dayLabel.SetLocalizationParameters(_dayInfo.day.dayIndex);
        result = _dayInfo.dayResult;
        if(result != null) {
            positionLabel.text = result.ranking.ToString(); ;
            pointsLabel.text = result.points.ToString();
            // The tier name comes from the localization key "Bracket_" plus the bracket's integer
            // value.
            tierLabel.text = AppLocalization.instance.Get("Bracket_" + ((int)result.bracket));
            rewardsButton.SetActive(true);
        }
        else {
            positionLabel.text = "_";
            pointsLabel.text = "_";
            tierLabel.text = "_";
            rewardsButton.SetActive(false);
        }
    }

    #region UI Events
    /// <summary>
    /// Asks the session for the last-day rewards of this day. On success it pushes the
    /// previous-result scene with the payload as its model. On error or an empty payload it only
    /// logs.
    /// </summary>
    public void OnSeeRewardsClick() {
        string dayId = result.dayId;
        SessionManager.instance.EventLastDayRewards(dayId, (Error err, EventGetLastDayRewardsResponse resp) => {
            if(err == null && resp.payload != null) {
                int sceneId = (int)SceneRegistry.PreviousResultScene;
                EventPreviousResultController.Model model = new EventPreviousResultController.Model();
                model.eventDataCollect = resp.payload;
                SceneTransitionManager.PushToScene((SceneRegistry)sceneId, model);
            }
            else {
                Log.Error("No rewards for day id = " + dayId);
            }
        });
    }
    #endregion
}
