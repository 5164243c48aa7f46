/*
 * Triggers the skill every cooldown seconds of mini-game time, where the cooldown is the first
 * trigger amount.
 */
using UnityEngine;

public sealed class TimeBasedTriggerSkillComponent : TriggerSkillComponent
{
    float timePassed;
    
    float cooldown {
        get {
            return skill.datamodel.trigger.amountDMs[0].value;
        }
    }

    public void Update() {
        timePassed += Singleton<MiniGameRealTime>.instance.deltaTime;
        if (timePassed >= cooldown) {
            timePassed = 0f;
            Trigger();
        }
    }
}
