/// <summary>
/// Changes the carrier's max HP by factor or quantity and shifts current HP by the same change in
/// max HP. On removal it reverses the change and clamps current HP to the new maximum, so it is
/// lowered only when it exceeds that cap.
/// </summary>
public class HpModifyEffectStatusComponent : EffectStatusComponent
{
	public override void Execute()
	{
		base.Execute();
		var previousMaxHp = this.characterEntity.maxHp;
		if(this.status.datamodel.effect.amountList[0].amountType == AmountType.PERCENTAGE)
		{
			this.characterEntity.maxHpFactor *= this.status.datamodel.effect.amountList[0].value;
		}
		else if(this.status.datamodel.effect.amountList[0].amountType == AmountType.QUANTITY)
		{
			this.characterEntity.maxHpPlusQuantity += this.status.datamodel.effect.amountList[0].value;
		}
		else
			Log.Error("ERROR: HP_MODIFY AMOUNT TYPE NOT DEFINED IN ENTITY:{0}", this.characterEntity);

		// maxHp 100 with a +20 quantity becomes 120, so currentHp 80 rises to 100.
		this.characterEntity.currentHp += this.characterEntity.maxHp - previousMaxHp;
	}
	
	protected override void OnDestroy()
	{
		base.OnDestroy();
		if(this.status.datamodel.effect.amountList[0].amountType == AmountType.PERCENTAGE)
		{
			this.characterEntity.maxHpFactor /= this.status.datamodel.effect.amountList[0].value;
		}
		else if(this.status.datamodel.effect.amountList[0].amountType == AmountType.QUANTITY)
		{
			this.characterEntity.maxHpPlusQuantity -= this.status.datamodel.effect.amountList[0].value;
		}
		else
			Log.Error("ERROR: (ON DESTROY) HP_MODIFY AMOUNT TYPE NOT DEFINED IN ENTITY:{0}", this.characterEntity);

		// Back at maxHp 100, a currentHp of 100 stays, while 110 is clamped to 100.
		if(this.characterEntity.currentHp > this.characterEntity.maxHp)
		{
			this.characterEntity.currentHp = this.characterEntity.maxHp;
		}
	}
}
