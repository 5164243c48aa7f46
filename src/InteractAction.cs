using UnityEngine;
using System.Collections;

public abstract class InteractAction : MonoBehaviour {

	//Surely the interacter entity
	protected InteracterEntity executioner = null;

	[System.NonSerialized]
	public float bulletSpeed;
	
	// Use this for initialization
	private void Start () { //each entity has a cmp with all their inherited interact actiosn, the execute method must be overriden one each extended interact action
		// The action must sit under an InteracterEntity. Until Start runs, executioner is null and
		// CanInteract returns false.
		executioner = transform.parent.GetComponent<InteracterEntity>();
	}

	//Coroutine through which we Execute
	public virtual IEnumerator ExecuteCoroutine(InteractTarget target, InteractExecution interactExecution){
		interactExecution.Execute(target, executioner);
		yield return null;
	}

	/// <summary>
	/// Dispatches on the target's type. Unknown types are logged and refused.
	/// </summary>
	public virtual bool CanInteract(InteractTarget target){ //Not like executioner.IsAvailableToInteract() in any case
		
		CharacterTarget characterTarget = target as CharacterTarget;
		if(characterTarget != null){
			return CanInteract(characterTarget.target);
		}
		
		PositionTarget positionTarget = target as PositionTarget;
		if(positionTarget != null){
			return CanInteract((Vector3)positionTarget.target);
		}

		NoTarget noTarget = target as NoTarget;
		if(noTarget != null){
			return true;
		}

		Log.Error("Need to impelement can interact for target type: " + target);
		return false;
	}
	
	
	/// <summary>
	/// Positions are always interactable unless a subclass overrides this.
	/// </summary>
	protected virtual bool CanInteract (Vector3 targetCharacter) {
		return true;
	}

	protected virtual bool CanInteract (CharacterEntity targetCharacter) {
		if (targetCharacter == null ||
		    executioner == null) {
			return false;
		}
		if(targetCharacter.deadFlag || !executioner.IsAvailableToInteract())
		{
			return false;
		}
		return true;
	}

}
