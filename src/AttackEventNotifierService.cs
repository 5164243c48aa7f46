/*
 * Spawns a new notifier from a prefab for each miss or critical-hit event and hands it the
 * applier, target and event type. configs holds per-type text and color settings.
 */
using UnityEngine;

public class AttackEventNotifierService : DisposableSingleton<AttackEventNotifierService> {
	
	public enum EventType {
		Miss,
		Critic
	}

	[System.Serializable]
	public struct EventTypeConfig{
		public EventType eventType ;
		public Color textColor ;
		public string text ;
	}
	public AttackEventNotifier attackEventNotifierPrefab;

	public EventTypeConfig[] configs;

	public void NotifyEvent(InteracterEntity applier, CharacterEntity target, EventType eventType){
		AttackEventNotifier notifier = GetNewNotifier ();
		notifier.Configure(applier, target, eventType);
	}

	AttackEventNotifier GetNewNotifier(){
		GameObject notifier = Instantiate(attackEventNotifierPrefab.gameObject) as GameObject;
		// Each notifier is parented under this service's transform.
		notifier.transform.parent = this.transform;
		return notifier.GetComponent<AttackEventNotifier>();
	}
}
