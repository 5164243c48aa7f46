/*
 * Multiplies an enemy's movementSpeedFactor by the first amount's value while active and divides
 * it back on destroy. Init logs an error for a non-enemy carrier and leaves enemyEntity null.
 */
using UnityEngine;

public class DashEffectStatusComponent : EffectStatusComponent
{
	protected EnemyEntity enemyEntity;

	public override void Init()
	{
		base.Init();
		if(!(this.characterEntity is EnemyEntity))
		{
			Log.Error("TRIED TO EXCECUTE DASH STATUS IN A NON ENEMY CHARACTERENTITY");
			return;
		}
		this.enemyEntity = this.characterEntity as EnemyEntity;
	}

	public override void Execute()
	{
		base.Execute();
		this.enemyEntity.movementSpeedFactor *= this.status.datamodel.effect.amountList[0].value;
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		this.enemyEntity.movementSpeedFactor /= this.status.datamodel.effect.amountList[0].value;
	}
}
