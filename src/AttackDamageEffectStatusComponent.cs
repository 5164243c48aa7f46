/// <summary>
/// Changes the carrier's attack damage while the status lives, using the first amount: PERCENTAGE
/// multiplies attackDamageFactor and QUANTITY adds to attackDamagePlusQuantity. OnDestroy applies
/// the inverse operation, so a factor of 1.0 with value 1.5 becomes 1.5 and is divided back to 1.0.
/// Any other amount type only logs an error in both directions, leaving the stat unchanged.
/// </summary>
public class AttackDamageEffectStatusComponent : EffectStatusComponent
{
	public override void Execute()
	{
		base.Execute();
		if(this.status.datamodel.effect.amountList[0].amountType == AmountType.PERCENTAGE)
		{
			this.characterEntity.attackDamageFactor *= this.status.datamodel.effect.amountList[0].value;
		}
		else if(this.status.datamodel.effect.amountList[0].amountType == AmountType.QUANTITY)
		{
			this.characterEntity.attackDamagePlusQuantity += this.status.datamodel.effect.amountList[0].value;
		}
		else
			Log.Error("ERROR: ATTACK DAMAGE AMOUNT TYPE NOT DEFINED IN ENTITY:{0}", this.characterEntity);
	}
	
	protected override void OnDestroy()
	{
		base.OnDestroy();
		if(this.status.datamodel.effect.amountList[0].amountType == AmountType.PERCENTAGE)
		{
			this.characterEntity.attackDamageFactor /= this.status.datamodel.effect.amountList[0].value;
		}
		else if(this.status.datamodel.effect.amountList[0].amountType == AmountType.QUANTITY)
		{
			this.characterEntity.attackDamagePlusQuantity -= this.status.datamodel.effect.amountList[0].value;
		}
		else
			Log.Error("ERROR: (ON DESTROY) ATTACK DAMAGE AMOUNT TYPE NOT DEFINED IN ENTITY:{0}", this.characterEntity);
	}
}
