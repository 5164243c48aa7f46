/*
 * Runs a caller-supplied delegate as the execution, with no sounds and no waiting. A null delegate
 * is logged and nothing else happens.
 */
using UnityEngine;

//this is pretty generic
public class CallbackInteractExecution : InteractExecution {

	public System.Action cb;

	public override void PlayOnStartSound(InteracterEntity executioner){}
	public override void PlayOnFireSound(InteracterEntity executioner){}
	
	public override bool ShouldWaitForExecution(){
		return false;
	}

	public override void Execute (InteractTarget interactTarget, InteracterEntity executioner){
		if(cb == null){
			Log.Error("null cb!");
			return;
		}
		// This class never calls onComplete.
		cb();
	}
}
