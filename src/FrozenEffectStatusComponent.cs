/// <summary>
/// Sets isFrozen on the carrier; it is cleared only when no status of the same effect remains, so
/// overlapping freezes keep it frozen.
/// </summary>
public class FrozenEffectStatusComponent : EffectStatusComponent
{
	public override void Execute()
	{
		base.Execute();
		this.characterEntity.isFrozen = true;
	}

	protected override void OnNoStatusEffect()
	{
		base.OnNoStatusEffect();
		this.characterEntity.isFrozen = false;
	}
}
