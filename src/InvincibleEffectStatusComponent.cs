/*
 * Makes the character invincible for the life of the status: Execute sets isInvincible,
 * OnNoStatusEffect clears it, and each logs the mini-game clock time.
 */
using UnityEngine;

public class InvincibleEffectStatusComponent : EffectStatusComponent
{
    public override void Execute()
    {
        base.Execute();

        characterEntity.isInvincible = true;
        Log.Debug(this, "Invincible status start ... {0} -> time: {1}", characterEntity.name, MiniGameRealTime.instance.time);
    }

    protected override void OnNoStatusEffect()
    {
        base.OnNoStatusEffect();

        characterEntity.isInvincible = false;
        Log.Debug(this, "Invincible status time out ... {0} -> time: {1}", characterEntity.name, MiniGameRealTime.instance.time);
    }
}
