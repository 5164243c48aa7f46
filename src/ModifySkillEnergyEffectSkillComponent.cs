/*
 * Applies the effect's first amount as a cooldown reduction to every hero icon, then runs the base
 * target handling and reports completion.
 */
using ExtensionsUtils;
using Holoville.HOTween;
using UnityEngine;

public class ModifySkillEnergyEffectSkillComponent : EffectSkillComponent
{
	#region Unity Methods
	//Redefine for specific behaviour related to this effect
	public override void ExcecuteScopeTarget(Entity e) {
		foreach (HeroIconSelector heroIcon in DisposableSingleton<UIManager>.instance.heroIconSelectorUIManager.heroIconSelectorDictionary.Values)
		{
			heroIcon.ApplyCoolDownReduction (effectDatamodel.firstAmount.value, effectDatamodel.firstAmount.amountType);
		}
		base.ExcecuteScopeTarget (e);
		NotifyExecutionCompleted ();
	}
	#endregion 
}
