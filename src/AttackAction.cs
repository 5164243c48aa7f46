/*
 * Runs an attack by playing the attack animation and applying the execution when its "execute"
 * event fires, or at once if skipAnimation is set. ExecuteCoroutine then waits for the execution's
 * onComplete when the execution asks for that, and finally for the animation to finish.
 * CanInteract adds adversary and range checks to the base rules.
 */
using UnityEngine;
using System.Collections;

public class AttackAction : InteractAction {

	[HideInInspector]
	public bool skipAnimation;

	public virtual bool forceHorizontalAnimation {
		get { return true; }
	}

	public override IEnumerator ExecuteCoroutine(InteractTarget target, InteractExecution interactExecution){
		bool waiting = true;
		// The animation is capped at one attack period: attackSpeed 2 gives 0.5 seconds.
		float maxDuration = 1f / executioner.attackSpeed;

		interactExecution.PlayOnStartSound(executioner);

		var eventInfo = new SWAnimationEvent{
			eventName = "execute",
			cb = () => OnFireHandler(target, interactExecution)
		};

		// Skipping the animation fires the handler synchronously and clears the animation wait at
		// once.
		if(skipAnimation){
			waiting = false;
			eventInfo.cb();
		} else {
			executioner.PlayAnimation(BaseAssetController.AnimationId.attack, 
			                          delegate(bool animationDidFinished) { waiting = false;},
			                          eventInfo, maxDuration, false);
		}

		if(interactExecution.ShouldWaitForExecution()){
			bool waitingToExecute = true;
			// The handler unhooks itself so that a later completion cannot touch this coroutine's
			// flag.
			interactExecution.onComplete = () => {
				interactExecution.onComplete = null;
				waitingToExecute = false;
			};
			while(waitingToExecute){
				yield return null;
			}
		}

		while(waiting){
			yield return null;
		}
	}

	/// <summary>
	/// Attack params are computed at fire time, just before Execute, so they reflect the
	/// executioner's state at that moment.
	/// </summary>
	protected virtual void OnFireHandler(InteractTarget target, InteractExecution interactExecution){
		interactExecution.PlayOnFireSound(executioner);
		if(interactExecution is AttackInteractExecution){
			((AttackInteractExecution)interactExecution).attackParams = executioner.CalculateAttackParams();
		}
		interactExecution.Execute(target, executioner);
	}

	protected override bool CanInteract (CharacterEntity target)
	{
		if(!base.CanInteract(target)){
			return false;
		}
		if(!(executioner.IsAdversary(target))){
			return false;
		}
		if(!(executioner.IsInRange(target))){
			return false;
		}
		return true;
	}
}
