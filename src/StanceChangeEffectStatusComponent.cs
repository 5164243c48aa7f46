/// <summary>
/// Puts a character into an alternate stance: Execute swaps in the alternate animation set and
/// turns on the special attack action, and OnNoStatusEffect restores both.
/// </summary>
public class StanceChangeEffectStatusComponent : EffectStatusComponent
{
    public override void Execute()
    {
        base.Execute();

        characterEntity.assetController.SetAlternateAnimationSet();
        characterEntity.usingSpecialAttackAction = true;
    }

    protected override void OnNoStatusEffect()
    {
        base.OnNoStatusEffect();

        characterEntity.assetController.ResetAnimationSet();
        characterEntity.usingSpecialAttackAction = false;
        Log.Debug("Reset stance time out ... time: {0}", MiniGameRealTime.instance.time);
    }
}
