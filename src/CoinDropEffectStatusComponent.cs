/*
 * Changes an enemy's coin drop while the status lives, using the first amount: PERCENTAGE
 * multiplies coinDropFactor and QUANTITY adds a rounded integer to coinDropPlusQuantity. OnDestroy
 * reverses the same operation, and only if Execute stored the enemy.
 */
using UnityEngine;

public class CoinDropEffectStatusComponent : EffectStatusComponent
{
	EnemyEntity enemy;

	public override void Execute()
	{
		// Non-enemies and empty amount lists return before base.Execute, so such carriers get no
		// effect visuals either.
		if(!(this.characterEntity is EnemyEntity) || this.status.datamodel.effect.amountList.Count == 0)
			return;

		// Stored so OnDestroy can tell whether anything was applied; it stays null when the guard
		// above returned.
		this.enemy = this.characterEntity as EnemyEntity;

		AmountType amountType = this.status.datamodel.effect.amountList[0].amountType;
		float amountValue = this.status.datamodel.effect.amountList[0].value;

		base.Execute();
		
		if(amountType == AmountType.PERCENTAGE)
		{
			this.enemy.coinDropFactor *= amountValue;
		}
		else if(amountType == AmountType.QUANTITY)
		{
			// Rounded the same way on removal so the totals cancel, e.g. 2.6 adds 3 and later
			// subtracts 3.
			this.enemy.coinDropPlusQuantity += Mathf.RoundToInt(amountValue);
		}
		else
			Log.Error("ERROR: COIN_DROP AMOUNT TYPE NOT DEFINED IN ENTITY:{0}", this.characterEntity);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		if(this.enemy == null || this.status.datamodel.effect.amountList.Count == 0)
			return;

		AmountType amountType = this.status.datamodel.effect.amountList[0].amountType;
		float amountValue = this.status.datamodel.effect.amountList[0].value;

		if(amountType == AmountType.PERCENTAGE)
		{
			this.enemy.coinDropFactor /= amountValue;
		}
		else if(amountType == AmountType.QUANTITY)
		{
			this.enemy.coinDropPlusQuantity -= Mathf.RoundToInt(amountValue);
		}
		else
			Log.Error("ERROR: (ON DESTROY) COIN_DROP AMOUNT TYPE NOT DEFINED IN ENTITY:{0}", this.characterEntity);
	}
}
