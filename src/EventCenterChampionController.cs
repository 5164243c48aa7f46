/*
 * Shows the countdown to the end of the hero offer once online, and opens the champion promotion
 * scene from a button. Before opening it, the button reports a sale click for challenge and arena
 * events.
 */
using UnityEngine;
using System.Collections;

public class EventCenterChampionController : MonoBehaviour 
{
	public TimerController timer;
	
	IEnumerator Start()
	{
		yield return StartCoroutine(Singleton<InitializationManager>.instance.WaitForOnline());
		timer.SetEndTime(Singleton<SWTDEventManager>.instance.heroOfferEndTs);
	}
	
	public void GotToStore()
	{
		switch(Singleton<SWTDEventManager>.instance.currentEvent.sWTDEventType)
		{
		// Other event types open the scene without reporting.
		case SWTDEventType.CHALLENGE:
			Reporting.EventSaleClick();
			break;
		case SWTDEventType.ARENA:
			Reporting.ArenaSaleClick();
			break;
		}

		SceneTransitionManager.PushToScene(SceneRegistry.EventChampionPromotion);
	}
}
