/// <summary>
/// Changes the carrier's attack speed using the first amount: PERCENTAGE multiplies
/// attackSpeedFactor and QUANTITY adds to attackSpeedPlusQuantity. OnDestroy divides or subtracts
/// the same value so the stat returns, e.g. a +0.3 quantity added and later removed. Other amount
/// types log an error and change nothing.
/// </summary>
public class AttackSpeedEffectStatusComponent : EffectStatusComponent
{
	public override void Execute()
	{
		base.Execute();
		if(this.status.datamodel.effect.amountList[0].amountType == AmountType.PERCENTAGE)
		{
			this.characterEntity.attackSpeedFactor *= this.status.datamodel.effect.amountList[0].value;
		}
		else if(this.status.datamodel.effect.amountList[0].amountType == AmountType.QUANTITY)
		{
			this.characterEntity.attackSpeedPlusQuantity += this.status.datamodel.effect.amountList[0].value;
		}
		else
			Log.Error("ERROR: Attack Speed TYPE NOT DEFINED IN ENTITY:{0}", this.characterEntity);
	}
	
	protected override void OnDestroy()
	{
		base.OnDestroy();
		if(this.status.datamodel.effect.amountList[0].amountType == AmountType.PERCENTAGE)
		{
			this.characterEntity.attackSpeedFactor /= this.status.datamodel.effect.amountList[0].value;
		}
		else if(this.status.datamodel.effect.amountList[0].amountType == AmountType.QUANTITY)
		{
			this.characterEntity.attackSpeedPlusQuantity -= this.status.datamodel.effect.amountList[0].value;
		}
		else
			Log.Error("ERROR: (ON DESTROY) Attack Speed AMOUNT TYPE NOT DEFINED IN ENTITY:{0}", this.characterEntity);
	}
}
