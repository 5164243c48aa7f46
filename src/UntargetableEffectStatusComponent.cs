/*
 * Marks the character untargetable while the status is active and clears the flag when it runs
 * out, logging both moments with the character name and mini-game time.
 */
using UnityEngine;

public class UntargetableEffectStatusComponent : EffectStatusComponent
{
	public override void Execute ()
	{
		base.Execute ();
		characterEntity.isUntargetable = true;
		Log.Debug (this, "Untargetable status start ... time: {0} -> {1}", characterEntity.name, Singleton<MiniGameRealTime>.instance.time);
	}

	protected override void OnNoStatusEffect ()
	{
		base.OnNoStatusEffect ();
		characterEntity.isUntargetable = false;
		Log.Debug (this, "Untargetable status time out ... time: {0} -> {1}", characterEntity.name, Singleton<MiniGameRealTime>.instance.time);
	}
}
