using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's events (hero challenges and arenas): which event the player sees (from the data
/// model's events), its current day by server time, and the event's own data (offered hero,
/// bracket, leaderboards, pages...), which the manager of that kind of event gives
/// (managerController). It also routes the player out of the event screens.
/// </summary>
public class SWTDEventManager : Singleton<SWTDEventManager>
{
	/// <summary>Raised when the event's data changed (a new day began, the player's data was refreshed).</summary>
	public event Action onEventUpdated;

	/// <summary>
	/// The manager holds the controller of each kind of event from the start (created at boot),
	/// so they have started (their rankings empty, not missing) before anything reads them.
	/// </summary>
	private void Awake()
	{
		Controller<EventManagerChallengeController>();
		Controller<EventManagerArenaController>();
	}

	/// <summary>
	/// The event shown to the player: the first one active, else one coming soon, else one that
	/// ended; null when there is none.
	/// </summary>
	public SWTDEventDM currentEvent
	{
		get
		{
			SWTDEventDM found = null;
			foreach (SWTDEventDM candidate in AllEvents())
			{
				if (found == null || Priority(candidate.state) > Priority(found.state))
				{
					found = candidate;
				}
			}
			return found != null && Priority(found.state) > 0 ? found : null;
		}
	}

	/// <summary>
	/// The manager of the current event's kind (arena or challenge); null without an event.
	/// </summary>
	public EventManagerController managerController
	{
		get
		{
			SWTDEventDM current = currentEvent;
			if (current == null)
			{
				return null;
			}
			if (current.sWTDEventType == SWTDEventType.ARENA)
			{
				return Controller<EventManagerArenaController>();
			}
			return Controller<EventManagerChallengeController>();
		}
	}

	/// <summary>
	/// The day of the current event going on now (by server time): the first one not over yet.
	/// </summary>
	public EventDayDM currentEventDay
	{
		get
		{
			List<EventDayDM> days = CurrentDays();
			long now = TimeUtility.ServerTs;
			foreach (EventDayDM day in days)
			{
				if (day.endTs > now)
				{
					return day;
				}
			}
			return null;
		}
	}

	/// <summary>
	/// The day before the current one (the last day once they are all over), or null.
	/// </summary>
	public EventDayDM previousEventDay
	{
		get
		{
			List<EventDayDM> days = CurrentDays();
			EventDayDM current = currentEventDay;
			int index = current != null ? days.IndexOf(current) : days.Count;
			return index > 0 ? days[index - 1] : null;
		}
	}

	/// <summary>The event's hero offer (none without an event).</summary>
	public string heroOfferId
	{
		get { return managerController != null ? managerController.heroOfferId() : null; }
	}

	public string heroRewardId
	{
		get { return managerController.heroRewardId(); }
	}

	public long heroOfferEndTs
	{
		get { return managerController != null ? managerController.heroOfferEndTs() : 0; }
	}

	public int currentBracket
	{
		get { return managerController != null ? managerController.currentBracket() : -1; }
	}

	public string currentDayId
	{
		get { return managerController.currentDayId(); }
	}

	/// <summary>The mission a side must have won to take part (none without an event: no one can).</summary>
	public string missionGateLS
	{
		get { return managerController != null ? managerController.missionGateLS() : string.Empty; }
	}

	public string missionGateDS
	{
		get { return managerController != null ? managerController.missionGateDS() : string.Empty; }
	}

	public string eventMainRewardHowToGetHelpPageId
	{
		get { return managerController.eventMainRewardHowToGetHelpPageId(); }
	}

	public Dictionary<string, HowToPlayEventPageDM> howToPlayEventPages
	{
		get { return managerController.howToPlayEventPages(); }
	}

	public Dictionary<string, HowToPlayFirstTimeHelpPageDM> howToPlayFirstTimePages
	{
		get { return managerController.howToPlayFirstTimePages(); }
	}

	public AssetScreenDM eventScreenDM(string assetId)
	{
		return managerController.eventScreenDM(assetId);
	}

	/// <summary>
	/// Whether an event of that kind is going on or coming soon.
	/// </summary>
	public bool IsEventOfTypeActive(SWTDEventType eventType)
	{
		SWTDEventDM current = currentEvent;
		return IsAnyEventActive() && current.sWTDEventType == eventType;
	}

	/// <summary>
	/// Whether an event is going on or coming soon.
	/// </summary>
	public bool IsAnyEventActive()
	{
		SWTDEventDM current = currentEvent;
		return current != null && (current.state == SWTDEventState.ACTIVE || current.state == SWTDEventState.COMING_SOON);
	}

	/// <summary>
	/// Updates the player's data for the current event (from the server when it changed day).
	/// </summary>
	public AsyncResult<bool> RefreshCurrentEventUserData()
	{
		EventManagerController controller = managerController;
		if (controller == null)
		{
			return new AsyncResult<bool> { error = true, isDone = true };
		}
		AsyncResult<bool> result = controller.RefreshCurrentEventUserData(currentEvent);
		StartCoroutine(NotifyWhenDone(result));
		return result;
	}

	public IEnumerator RefreshCurrentEventUserDataCoroutine()
	{
		AsyncResult<bool> result = RefreshCurrentEventUserData();
		yield return StartCoroutine(result.WaitForCompletition());
	}

	/// <summary>
	/// Reloads the current event's leaderboards.
	/// </summary>
	public IEnumerator RefreshLeaderboards()
	{
		EventManagerController controller = managerController;
		if (controller != null)
		{
			yield return controller.StartCoroutine(controller.RefreshLeaderboards(currentEvent));
		}
	}

	/// <summary>
	/// Reloads the current event's leaderboards unless they were loaded a short while ago.
	/// </summary>
	public IEnumerator TryRefreshLeaderboardsCoroutine()
	{
		EventManagerController controller = managerController;
		if (controller != null)
		{
			yield return controller.StartCoroutine(controller.RefreshLeaderboards(currentEvent, true));
		}
	}

	/// <summary>
	/// Waits for the end of the current event day, then refreshes the player's event data (which
	/// announces the new day).
	/// </summary>
	public IEnumerator CheckDayEndCoroutine()
	{
		EventDayDM day = currentEventDay;
		if (day == null)
		{
			yield break;
		}
		while (TimeUtility.ServerTs < day.endTs)
		{
			yield return null;
		}
		yield return StartCoroutine(RefreshCurrentEventUserDataCoroutine());
	}

	/// <summary>
	/// Leaves the event screens for the planet map.
	/// </summary>
	public void ReturnFromEvent()
	{
		SceneTransitionManager.PopToScene(SceneRegistry.PlanetSelectionScene, new SceneModel());
	}

	/// <summary>
	/// Goes back to the current event's board (arena or challenge), or out of the event when it is over.
	/// </summary>
	public void ReturnToBoard()
	{
		SWTDEventDM current = currentEvent;
		if (current == null || current.state == SWTDEventState.ENDED)
		{
			ReturnFromEvent();
		}
		else if (current.sWTDEventType == SWTDEventType.ARENA)
		{
			SceneTransitionManager.PopToScene(SceneRegistry.PreBattleArenaBoardScene);
		}
		else
		{
			SceneTransitionManager.PopToScene(SceneRegistry.PreBattleEventBoardScene);
		}
	}

	private IEnumerator NotifyWhenDone(AsyncResult<bool> result)
	{
		yield return StartCoroutine(result.WaitForCompletition());
		if (onEventUpdated != null)
		{
			onEventUpdated();
		}
	}

	private T Controller<T>() where T : EventManagerController
	{
		T controller = GetComponent<T>();
		if (controller == null)
		{
			controller = gameObject.AddComponent<T>();
		}
		return controller;
	}

	/// <summary>
	/// The days of the current event, in order.
	/// </summary>
	private List<EventDayDM> CurrentDays()
	{
		List<EventDayDM> days = new List<EventDayDM>();
		SWTDEventDM current = currentEvent;
		if (current == null)
		{
			return days;
		}
		Dictionary<string, EventDayDM> table = managerController.GetEventDays();
		if (table != null)
		{
			foreach (EventDayDM day in table.Values)
			{
				if (day.eventId == current.id)
				{
					days.Add(day);
				}
			}
		}
		days.Sort((a, b) => a.dayIndex.CompareTo(b.dayIndex));
		return days;
	}

	private static IEnumerable<SWTDEventDM> AllEvents()
	{
		ClientDataModel dataModel = ClientDataModel.current;
		if (dataModel == null)
		{
			yield break;
		}
		if (dataModel.eventsDM != null)
		{
			foreach (SWTDEventDM eventDM in dataModel.eventsDM.Values)
			{
				yield return eventDM;
			}
		}
		if (dataModel.arenaEventsDM != null)
		{
			foreach (SWTDEventDM eventDM in dataModel.arenaEventsDM.Values)
			{
				yield return eventDM;
			}
		}
	}

	/// <summary>
	/// Which event state is shown first: active, then coming soon, then ended; others not at all.
	/// </summary>
	private static int Priority(SWTDEventState state)
	{
		switch (state)
		{
			case SWTDEventState.ACTIVE:
				return 3;
			case SWTDEventState.COMING_SOON:
				return 2;
			case SWTDEventState.ENDED:
				return 1;
			default:
				return 0;
		}
	}
}
