/*
 * Runs a skill as an interaction. Execute starts ExecuteCoroutine on MissionController, which
 * builds SkillParams from a character or position target and hooks every effect's onExecuted to a
 * shared counter. It then runs the skill, waits until every hooked effect has reported, calls
 * onComplete and clears the skill's params. ShouldWaitForExecution asks callers to wait for that
 * onComplete only when the skill has a fly-attack or dash effect.
 */
using UnityEngine;
using System.Collections;

public class ManualSkillInteractExecution : InteractExecution {
	
	public Skill skill;

	public override void PlayOnStartSound(InteracterEntity executioner){}
	public override void PlayOnFireSound(InteracterEntity executioner){}

	/// <summary>
	/// Reads skill without a null check, so skill must be set before this is called.
	/// </summary>
	public override bool ShouldWaitForExecution() {
		if(skill.effectList == null){
			return false;
		}
		foreach(EffectSkillComponent effect in skill.effectList){
			if(effect is FlyAttackEffectSkillComponent){
				return true;
			}
			if(effect is DashEffectSkillComponent){
				return true;
			}
		}
		return false;
	}
	
	public override void Execute (InteractTarget interactTarget, InteracterEntity executioner){
		DisposableSingleton<MissionController>.instance.StartCoroutine(ExecuteCoroutine(interactTarget, executioner));
	}

	public IEnumerator ExecuteCoroutine (InteractTarget interactTarget, InteracterEntity executioner){
		if(skill == null){
			Log.Error("ManualSkillInteractExecution.ExecuteCoroutine... null reference 1");
			yield break;
		}

		// Stays null for targets that are neither a character nor a position, such as NoTarget,
		// and is handed to the skill as it is.
		SkillParams skillParams = null;

		CharacterTarget characterTarget = interactTarget as CharacterTarget;
		// A dead or missing character cancels the skill; onComplete is still called.
		if(characterTarget != null){
			if(characterTarget.target == null || characterTarget.target.deadFlag){
				if(onComplete != null) {
					onComplete();
				}
				yield break;
			}
			skillParams = new SkillParams(characterTarget.target);
		}

		PositionTarget positionTarget = interactTarget as PositionTarget;
		if(positionTarget != null){
			skillParams = new SkillParams(positionTarget.target);
		}

		int pendingExecutions = 0;
		// Each report lowers the shared count by one and unhooks the effect that sent it.
		System.Action<EffectSkillComponent> onEffectExecuted = effect => {
			pendingExecutions--;
			effect.onExecuted = null;
		};

		skill.skillParams = skillParams;

		if(skill.effectList != null){
			foreach(EffectSkillComponent effect in skill.effectList){
				// The count and hooks are set before skill.Execute, so effects that report during
				// that call are still counted. For example, three effects start the count at 3,
				// and the wait ends when the third one reports.
				pendingExecutions++;
				effect.onExecuted = onEffectExecuted;
			}
		}
		
		skill.Execute();
		
		// A null or empty effect list leaves the count at 0, so the wait is skipped.
		while(pendingExecutions > 0){
			yield return null;
		}

		if(onComplete != null) {
			onComplete();
		}

		if(skill == null){
			Log.Error("ManualSkillInteractExecution.ExecuteCoroutine... null reference 2");
			yield break;
		}

		// Params are cleared only after onComplete, so onComplete handlers still see them.
		skill.skillParams = null;

	}
}
