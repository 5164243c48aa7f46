/// <summary>
/// Deals one hit of damage when executed. It reads the first entry of the status's amount list and
/// sends it through the character's normal damage path, with the status applier as the attacker.
/// </summary>
public class InstantDamageEffectStatusComponent : EffectStatusComponent
{
	override public void Execute()
	{
        // Stays 0 when the first amount type is neither QUANTITY nor PERCENTAGE, and the damage
        // call is still made with that 0.
        var damage = 0f;

        if (status.datamodel.effect.amountList[0].amountType == AmountType.QUANTITY)
        {
            damage = status.datamodel.effect.amountList[0].value;
        }
        else if (status.datamodel.effect.amountList[0].amountType == AmountType.PERCENTAGE)
        {
            damage = status.datamodel.effect.amountList[0].value;
        }

        characterEntity.ApplyDamageFromInteracterEntity(
            new AttackParams
            {
                damage = damage,
                executioner = status.applier,
                interacterDM = status.applier.interacterDM
            });
    }
}
