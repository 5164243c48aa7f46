/*
 * Plays the executioner's animation, runs the interaction on the target at the animation's
 * "execute" event, then yields until any awaited execution completes and the animation ends.
 */
using UnityEngine;
using System.Collections;

public class AnimationAction : InteractAction
{
	public BaseAssetController.AnimationId animationId;

	public override IEnumerator ExecuteCoroutine (InteractTarget target, InteractExecution interactExecution)
	{
		var waiting = true;
		// The attack speed caps the animation length: for example, attackSpeed 2 gives at most 0.5
		// seconds.
		var maxDuration = 1.0f / executioner.attackSpeed;

		var eventInfo = new SWAnimationEvent() { 
			eventName = "execute",
			cb = delegate () {
				interactExecution.Execute (target, executioner);

				executioner.assetController.ActivateAditionalSkillParticles();
			}
		};

		executioner.PlayAnimation(animationId, delegate(bool animationDidFinished) {
			waiting = false;
		}, eventInfo, maxDuration);

		if (interactExecution.ShouldWaitForExecution ()) {
			var waitingToExecute = true;
			// The first completion call only ends the wait and installs a handler that turns the
			// skill particles off on the next completion call.
			interactExecution.onComplete = delegate() {
				interactExecution.onComplete = delegate() {
					if(executioner!=null){
						executioner.assetController.DeactivateAditionalSkillParticles();
					}
				};
				waitingToExecute = false;
			};
			while(waitingToExecute) {
				yield return null;
			}
		}

		while(waiting) {
			yield return null;
		}
	}
}
