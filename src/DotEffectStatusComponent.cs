/*
 * Deals damage spread across the status duration. Execute computes a total from the first amount:
 * QUANTITY uses the value, and PERCENTAGE multiplies it by the carrier's maxHp (OTHER) or by the
 * applier's attackDamage (SELF). The coroutine turns that total into a per-second rate and applies
 * rate times deltaTime each frame until the end time.
 */
using UnityEngine;
using System.Collections;

public class DotEffectStatusComponent : EffectStatusComponent
{
	public override void Execute()
	{
		base.Execute();
		var damage = 0f;

		if(this.status.datamodel.effect.amountList[0].amountType == AmountType.QUANTITY)
		{
			damage = this.status.datamodel.effect.amountList[0].value;
		}
		else if(this.status.datamodel.effect.amountList[0].amountType == AmountType.PERCENTAGE)
		{
			switch(this.status.datamodel.effect.amountList[0].reference)
			{
				case AmountReference.OTHER:
					damage = this.characterEntity.maxHp * this.status.datamodel.effect.amountList[0].value;
				break;
				case AmountReference.SELF:
					// Without an applier the raw value is used as damage and a warning is logged.
					if(this.status.applier == null)
					{
						damage = this.status.datamodel.effect.amountList[0].value;
						Log.Warning("Reference damage without an applier for reference: SELF. Using default damage: {0}, casterEntity: {1}", damage, this.status.applier);
						break;
					}
					damage = this.status.applier.attackDamage * this.status.datamodel.effect.amountList[0].value;
				break;
				default:
					Log.Warning("Reference type not defined for this type of status: AmountId: {0}, Reference: {1} EffectType: DOT", this.status.datamodel.effect.amountList[0].id, this.status.datamodel.effect.amountList[0].reference.ToString());
					// An unhandled reference deals no damage, but the coroutine still runs.
					damage = 0;
				break;
			}
		}
		StartCoroutine(ApplyDamageOverTime(damage));
	}

	IEnumerator ApplyDamageOverTime(float damage)
	{
		if(this == null || this.status == null)
		{
			Log.Error("DotEffectStatusComponent.ApplyDamageOverTime null reference (1)");
			yield break;
		}

		var duration = this.status.datamodel.duration;
		var endEffectTime = duration + Singleton<MiniGameRealTime>.instance.time;

		// 100 damage over 5 s gives 20 per second; a frame with deltaTime 0.02 then deals 0.4.
		// With a negative duration the loop never ends on time.
		var damageRate = duration >= 0 ? damage / duration : damage;

		// The first damage tick waits until the end of the current frame.
		yield return new WaitForEndOfFrame();

		while(duration < 0 || Singleton<MiniGameRealTime>.instance.time <= endEffectTime)
		{
			// Re-checked every iteration; the coroutine ends with an error log once the component
			// or its status is gone.
			if(this == null || this.status == null)
			{
				Log.Error("DotEffectStatusComponent.ApplyDamageOverTime null reference (2)");
				yield break;
			}

			var currentDamage = damageRate * Singleton<MiniGameRealTime>.instance.deltaTime;
			var dm = this.status.applierDM;

			// applier and applierDM are passed so each tick is attributed to whoever applied the
			// status.
			this.characterEntity.ApplyDamageFromInteracterEntity(new AttackParams
			{
				damage = currentDamage,
				executioner = this.status.applier,
				interacterDM = dm
			});

			yield return null;
		}
	}
}
