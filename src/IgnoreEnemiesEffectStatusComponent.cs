/*
 * Marks the character as unable to target while the status lasts: Execute clears isAbleToTarget,
 * and OnNoStatusEffect sets it back when the status ends.
 */
using UnityEngine;

public class IgnoreEnemiesEffectStatusComponent : EffectStatusComponent
{
    public override void Execute()
    {
        base.Execute();

        characterEntity.isAbleToTarget = false;
        Log.Debug(this, "Now current entity can't target now ... {0} -> time: {1}", characterEntity.name, MiniGameRealTime.instance.time);
    }

    protected override void OnNoStatusEffect()
    {
        base.OnNoStatusEffect();

        characterEntity.isAbleToTarget = true;
        Log.Debug(this, "Now current entity can target now ... {0} -> time: {1}", characterEntity.name, MiniGameRealTime.instance.time);
    }
}
