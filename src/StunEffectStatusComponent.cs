public class StunEffectStatusComponent : EffectStatusComponent
{
	public override void Execute ()
	{
		base.Execute ();
		// Stun both freezes the character and stops it from picking targets.
		characterEntity.isFrozen = true;
		characterEntity.isAbleToTarget = false;
	}

	protected override void OnNoStatusEffect ()
	{
		base.OnNoStatusEffect ();
		// Targeting is restored unconditionally, while frozen depends on other Frozen statuses.
		characterEntity.isAbleToTarget = true;

		// It is possible for more that one Freeze to be active at the same time.
		// So only undo the frozen when there are NO frozen status active.
		if (this.GetStatusesOfSameType<System.Type> (typeof(FrozenEffectStatusComponent)).Count == 0)
		{
			characterEntity.isFrozen = false;
		}
	}
}
