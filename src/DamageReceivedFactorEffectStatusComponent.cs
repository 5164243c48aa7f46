/// <summary>
/// Multiplies the carrier's damageReceivedFactor by the first amount's value while the status
/// lasts, e.g. 0.5 halves incoming damage, and divides it back on destroy.
/// </summary>
public class DamageReceivedFactorEffectStatusComponent : EffectStatusComponent
{
	public override void Execute()
	{
		base.Execute();
		this.characterEntity.damageReceivedFactor *= this.status.datamodel.effect.amountList[0].value;
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		this.characterEntity.damageReceivedFactor /= this.status.datamodel.effect.amountList[0].value;
	}
}
