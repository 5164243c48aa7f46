/*
 * Drives one event entry in the stage-selection list. Configure stores the planet and the event
 * state, then shows exactly one of the active, coming-soon or ended containers. The active branch
 * also fills in the countdown, the title and the rank. Every frame the entry is moved over its
 * planet by projecting the planet collider through the planet camera into the UI camera. Clicks
 * are passed to an optional callback.
 */
using System;
using UnityEngine;

public class EventSelectionListItemController : MonoBehaviour
{
    public UILabel titleLabel;
    public TimerController timer;
    public GameObject positionContainer;
    public UILabel positionLabel;

    /// <summary>
    /// Optional; OnClick does nothing while it is null.
    /// </summary>
    public Action onActiveClickAction;

    private PlanetPrefabBehaviour planet;
    /// <summary>
    /// Kept from the last Configure call; each state branch below shows its own container and hides
    /// the other two.
    /// </summary>
    private SWTDEventState state;

    public GameObject endedContainer;
    public GameObject activeContainer;
    public GameObject comingSoonContainer;

    private void Awake()
    {
        // Pointing the drag component at the planet camera lets a drag that starts on this entry
        // pan the planet view.
        UIDragCamera uiDragCamera = GetComponent<UIDragCamera>();
        uiDragCamera.draggableCamera = DisposableSingleton<StageSelectionInputManager>.instance.planetCamera.GetComponent<UIDraggableCamera>();
    }

    public void Configure(SWTDEventDM eventDM, PlanetPrefabBehaviour _planet)
    {
        planet = _planet;

        state = eventDM.state;

        switch (state)
        {
            case SWTDEventState.ACTIVE:
                {
                    ConfigureActive(eventDM);
                }
                break;
            case SWTDEventState.COMING_SOON:
                {
                    ConfigureComingSoon(eventDM);
                }
                break;
            case SWTDEventState.ENDED:
                {
                    ConfigureEnded(eventDM);
                }
                break;
            default:
                {
                    Log.Error("EventSelectionListItemController: Unknown event state...needs to be implemented");
                }
                break;
        }
    }
    
    public void ConfigureActive(SWTDEventDM eventDM)
    {
        activeContainer.SetActive(true);
        endedContainer.SetActive(false);
        comingSoonContainer.SetActive(false);

        // The timer counts down to the event's end timestamp.
        timer.SetEndTime(eventDM.endTimeTs);

        EventDayDM currentEventDay = Singleton<SWTDEventManager>.instance.currentEventDay;
        // With no current day the title is the plain event title; otherwise the localized day text
        // is formatted with dayIndex and joined as "<day> - <title>".
        if (currentEventDay == null)
        {
            titleLabel.text = Singleton<AppLocalization>.instance.Get("UI_EventTitle");
        }
        else
        {
            string day = string.Format(Singleton<AppLocalization>.instance.Get("UI_Day"), currentEventDay.dayIndex);
            titleLabel.text = string.Format("{0} - {1}", day, Singleton<AppLocalization>.instance.Get("UI_EventTitle"));
        }

        string position = Singleton<SWTDEventManager>.instance.managerController.GetUserRankPosition();
        // A null rank string hides the whole rank container, and the label is only filled when a
        // rank exists.
        positionContainer.SetActive(position != null);
        if (position != null)
        {
            positionLabel.SetLocalizationParameters(position);
        }
    }

    public void ConfigureComingSoon(SWTDEventDM eventDM)
    {
        activeContainer.SetActive(false);
        endedContainer.SetActive(false);
        comingSoonContainer.SetActive(true);

        // Turning off the collider stops this entry from receiving clicks, so a coming-soon event
        // cannot be opened.
        this.collider.enabled = false;
    }

    public void ConfigureEnded(SWTDEventDM eventDM)
    {
        activeContainer.SetActive(false);
        endedContainer.SetActive(true);
        comingSoonContainer.SetActive(false);
    }

    private void Update()
    {
        // Update does nothing until Configure has supplied a planet.
        if (planet == null)
            return;

        // Converting through viewport coordinates maps the planet's on-screen spot from the planet
        // camera into the UI camera's world space.
        Vector3 position = DisposableSingleton<StageSelectionDirector>.instance.planetCamera.WorldToViewportPoint(planet.mainCollider.transform.position);
        Vector3 newPosition = DisposableSingleton<StageSelectionInputManager>.instance.uiCamera.ViewportToWorldPoint(position);

        // A zero z keeps the entry on the UI plane.
        newPosition.z = 0.0f;

        transform.position = newPosition;
    }

    private void OnClick()
    {
        if (onActiveClickAction != null)
        {
            onActiveClickAction();
        }
    }
}
