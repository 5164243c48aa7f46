/*
 * Shows the event container when the current event exists and is ACTIVE, and the no-event
 * container otherwise, first once online and again each time the event manager reports an update.
 */
using UnityEngine;
using System.Collections;

public class BasicMenuController : MonoBehaviour
{
	public GameObject eventContainer;
	public GameObject noEventContainer;

	IEnumerator Start()
	{
		yield return StartCoroutine(InitializationManager.instance.WaitForOnline());
		Configure();
		SWTDEventManager.instance.onEventUpdated += Configure;
	}

	void OnDestroy()
	{
		SWTDEventManager.instance.onEventUpdated -= Configure;
	}

	void Configure()
	{
		SWTDEventDM theEvent = SWTDEventManager.instance.currentEvent;
		// A null event and any state other than ACTIVE both count as no event.
		bool hasEvent = theEvent != null && theEvent.state == SWTDEventState.ACTIVE;

		if (eventContainer != null)
		{
			eventContainer.SetActive(hasEvent);
		}
		if (noEventContainer != null)
		{
			noEventContainer.SetActive(!hasEvent);
		}
	}
}
