/*
 * Shows one of three objects based on the current event: the non-event object when there is no
 * event, or the arena or challenge object for those event types. Everything stays hidden until
 * online, then it subscribes to event updates and refreshes on each one.
 */
using UnityEngine;
using System.Collections;

public class EventUIReferenceController : MonoBehaviour {

	public GameObject arenaGameObject;
	public GameObject challengeGameObject;
	public GameObject nonEventGameObject;

	IEnumerator Start()
	{
		TurnOffObjects ();

		yield return StartCoroutine(Singleton<InitializationManager>.instance.WaitForOnline());

		Singleton<SWTDEventManager>.instance.onEventUpdated += OnEventUpdated;
		OnEventUpdated ();
	}

	private void TurnOffObjects()
	{
		if (arenaGameObject != null) {
			arenaGameObject.SetActive (false);
		}

		if (challengeGameObject != null) {
			challengeGameObject.SetActive (false);
		}

		if (nonEventGameObject != null) {
			nonEventGameObject.SetActive (false);
		}
	}

	private void OnEventUpdated()
	{
		// Hiding everything first means an event of any other type leaves all three objects off.
		TurnOffObjects ();
		SWTDEventDM currentEvent = Singleton<SWTDEventManager>.instance.currentEvent;

		if (nonEventGameObject != null) {
			nonEventGameObject.SetActive (currentEvent == null);
		}

		if (currentEvent != null) {
			switch (currentEvent.sWTDEventType) {
			case SWTDEventType.ARENA:
				if ( arenaGameObject != null ) {
					arenaGameObject.SetActive ( true );
				}
				break;
			case SWTDEventType.CHALLENGE:
				if( challengeGameObject != null ) {
					challengeGameObject.SetActive ( true );
				}
				break;
			}
		}

	}

	void OnDestroy()
	{
		Singleton<SWTDEventManager>.instance.onEventUpdated -= OnEventUpdated;
	}
}
