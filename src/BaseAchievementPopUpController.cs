/*
 * Base for achievement popups: it counts itself in PopupManager.popupIdCounter while alive and
 * offers ShowContainerCoroutine. That coroutine fires animator trigger 0, waits onScreenTime
 * seconds, fires trigger 1 and then dismisses the popup.
 */
using System.Collections;
using UnityEngine;

public class BaseAchievementPopUpController : PopupController {
	public Animator animator;
	public string[] animatorIdleStates;
	public string[] animatorTriggers;

	public float onScreenTime;

	protected override void Start ()
	{
		//NOTE: done for only one AchievementPopUp at a time!
		PopupManager.popupIdCounter++;
		base.Start ();
	}
	
	void OnDestroy ()
	{
		PopupManager.popupIdCounter--;
		// The model is flagged through _destroy when this popup goes away.
		if (model != null) {
			model._destroy = true;
		}
	}

	protected IEnumerator ShowContainerCoroutine()
	{
		yield return StartCoroutine (TriggerAnimatorEvent (0));
		yield return new WaitForSeconds (onScreenTime);
		yield return StartCoroutine (TriggerAnimatorEvent (1));
		OnDismissButton ();
	}
	
	IEnumerator TriggerAnimatorEvent(int index)
	{
		// A step runs only if both arrays have an entry at the index. After the trigger, it waits
		// while layer 0 is still in the matching idle state.
		if (this.animatorIdleStates.Length > index && this.animatorTriggers.Length > index) {
			this.animator.SetTrigger (this.animatorTriggers [index]);
			while (animator.GetCurrentAnimatorStateInfo (0).IsName (this.animatorIdleStates [index])) {
				yield return null;
			}
		}
	}
	
	
}
