/*
 * Attaches an ApplyStatusEffectSkillComponent when execution finishes, then applies it to each
 * enemy reported as hit.
 */
using UnityEngine;
using ExtensionsUtils;
using Holoville.HOTween;

public class TriggeredApplyStatusEffectSkillComponent : TriggeredEffectSkillComponent
{

	#region Public Methods
	protected override void OnFinishExecute ()
	{
		effectSkillComponent = gameObject.AddComponent<ApplyStatusEffectSkillComponent>();
		base.OnFinishExecute ();
	}
	protected override void HandleOnEnemyHit(CharacterEntity enemy, string effectId)
	{
		effectSkillComponent.ExcecuteScopeTarget (enemy);
	}
	#endregion
}
