/// <summary>
/// Changes the carrier's attack range using the effect's first amount, multiplying
/// attackRangeFactor for PERCENTAGE or adding to attackRangePlusQuantity for QUANTITY, and reverses
/// it on destroy. A missing amount returns without change; otherwise UpdateDetectionRange runs
/// after both directions, even for an unhandled type, so detection follows the current values.
/// </summary>
public class AttackRangeEffectStatusComponent : EffectStatusComponent
{
	public override void Execute()
	{
		base.Execute();
		var amountDm = this.status.datamodel.effect.firstAmount;
		if(amountDm == null)
		{
			return;
		}

		if(amountDm.amountType == AmountType.PERCENTAGE)
		{
			this.characterEntity.attackRangeFactor *= amountDm.value;
		}
		else if(amountDm.amountType == AmountType.QUANTITY)
		{
			this.characterEntity.attackRangePlusQuantity += amountDm.value;
		}

		this.characterEntity.UpdateDetectionRange();
	}
	
	protected override void OnDestroy()
	{
		base.OnDestroy();
		var amountDm = this.status.datamodel.effect.firstAmount;

		if(amountDm == null)
		{
			return;
		}

		if(amountDm.amountType == AmountType.PERCENTAGE)
		{
			this.characterEntity.attackRangeFactor /= amountDm.value;
		}
		else if(amountDm.amountType == AmountType.QUANTITY)
		{
			this.characterEntity.attackRangePlusQuantity -= amountDm.value;
		}
		this.characterEntity.UpdateDetectionRange();
	}
}
