/*
 * Applies an attack's damage to a character target. Each sound hook plays the special-attack sound
 * only when a special attack is in use and that sound is set, and the normal one otherwise.
 * Execute plays the hit sound and then stops early for a missing or dead target or a successful
 * dodge. Otherwise it applies the attackParams set by AttackAction.OnFireHandler, triggers the
 * executioner's on-attack hook and calls onComplete.
 */
using UnityEngine;

public class AttackInteractExecution : InteractExecution {

	public AttackParams attackParams;
	
	public override void PlayOnStartSound(InteracterEntity executioner){
		if(!executioner.usingSpecialAttackAction || (executioner.usingSpecialAttackAction && executioner.onStartSpecialAttackSoundDM == null)){
			Singleton<AudioFactory>.instance.LoadAndPLayAudio(executioner.onStartNormalAttackSoundDM);
		}
		else {
			Singleton<AudioFactory>.instance.LoadAndPLayAudio(executioner.onStartSpecialAttackSoundDM);	
		}
	}

	public override void PlayOnFireSound(InteracterEntity executioner){
		if(!executioner.usingSpecialAttackAction || (executioner.usingSpecialAttackAction && executioner.onFireSpecialAttackSoundDM == null)){
			Singleton<AudioFactory>.instance.LoadAndPLayAudio(executioner.onFireNormalAttackSoundDM);
		}
		else {
			Singleton<AudioFactory>.instance.LoadAndPLayAudio(executioner.onFireSpecialAttackSoundDM);	
		}
	}
	
	/// <summary>
	/// Never waits, so AttackAction does not hook onComplete for this execution.
	/// </summary>
	public override bool ShouldWaitForExecution(){
		return false;
	}

	public override void Execute (InteractTarget interactTarget, InteracterEntity executioner){
		
		CharacterTarget characterTarget = interactTarget as CharacterTarget;
		if(characterTarget == null){
			Log.Error("Attack target should always be a character");
			return;
		}

		// The hit sound plays even when the target is gone, dead or dodges.
		Singleton<AudioFactory>.instance.LoadAndPLayAudio(executioner.onHitNormalAttackSoundDM);

		// These early returns skip the on-attack trigger and onComplete.
		if(characterTarget.target == null || characterTarget.target.deadFlag){
			return;
		}
		if(TryDodge(characterTarget.target, executioner)){
			return;
		}
		// Missing params only log a warning; the on-attack trigger and onComplete below still run.
		if(attackParams != null)
			characterTarget.target.ApplyDamageFromInteracterEntity(attackParams);
		else{
			Log.Warning("Missing Attack Params from executioner: " + executioner.gameObject.PathName());
		}
		if(executioner != null){
			executioner.TriggerOnAttack();
		}
		if(onComplete != null){
			onComplete();
		}
	}
}
