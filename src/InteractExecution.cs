/*
 * Base for what an interaction does when applied. Subclasses decide the sounds, the effect in
 * Execute and whether the action must wait for onComplete, and all of them share the dodge roll.
 */
using UnityEngine;

public abstract class InteractExecution {

	public System.Action onComplete;
	
	public abstract bool ShouldWaitForExecution();

	public abstract void Execute(InteractTarget interactTarget, InteracterEntity executioner);

	public abstract void PlayOnStartSound(InteracterEntity executioner);
	public abstract void PlayOnFireSound(InteracterEntity executioner);

	/// <summary>
	/// Dodge is a probability: 0.25 evades about one attack in four, and 0 never evades. An evasion
	/// is reported to the affected character, and AttackInteractExecution then returns without
	/// damage.
	/// </summary>
	protected bool TryDodge(CharacterEntity affected, InteracterEntity executioner){
		if(!executioner.NormalAttackIgnoresDodge && (affected.dodge > 0 && Random.value < affected.dodge)){
			affected.ManageEvadedAttack(executioner);
			return true;
		}
		return false;
	}
}
