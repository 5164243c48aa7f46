/// <summary>
/// Changes a character's movement speed while the status exists. Depending on the first amount's
/// type, it either scales movementSpeedFactor or adds to movementSpeedPlusQuantity, and undoes the
/// change when the component is destroyed.
/// </summary>
public class MovementSpeedEffectStatusComponent : EffectStatusComponent
{
    public override void Execute()
    {
        base.Execute();

        if (status.datamodel.effect.amountList[0].amountType == AmountType.PERCENTAGE)
        {
            // This is a multiplication, so stacked statuses compound: a factor of 1.0 with two 0.5
            // statuses becomes 0.25.
            characterEntity.movementSpeedFactor *= status.datamodel.effect.amountList[0].value;
        }
        else if (status.datamodel.effect.amountList[0].amountType == AmountType.QUANTITY)
        {
            characterEntity.movementSpeedPlusQuantity += status.datamodel.effect.amountList[0].value;
        }
        else
        {
            // An undefined amount type only logs, leaving both speed fields unchanged.
            Log.Error("ERROR: MOVEMENT_SPEED AMOUNT TYPE NOT DEFINED IN ENTITY:{0}", characterEntity);
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        // Undoes Execute with the inverse operation on the same amount. For example, a factor of
        // 0.25 divided by 0.5 returns to 0.5. This relies on amountList[0] being unchanged since
        // Execute.
        if (status.datamodel.effect.amountList[0].amountType == AmountType.PERCENTAGE)
        {
            characterEntity.movementSpeedFactor /= status.datamodel.effect.amountList[0].value;
        }
        else if (status.datamodel.effect.amountList[0].amountType == AmountType.QUANTITY)
        {
            characterEntity.movementSpeedPlusQuantity -= status.datamodel.effect.amountList[0].value;
        }
        else
        {
            Log.Error("ERROR: (ON DESTROY) MOVEMENT_SPEED AMOUNT TYPE NOT DEFINED IN ENTITY:{0}", characterEntity);
        }
    }
}
