/*
 * Triggers the skill once each time its character's health drops to or below a threshold. Init
 * reads the threshold from the first trigger amount and subscribes to health changes. A lock
 * blocks repeat triggers until health rises above the threshold again.
 */
using UnityEngine;

public sealed class HpBasedTriggerSkillComponent : TriggerSkillComponent
{
    float thresholdHp;
    bool triggerLock;

    public override void Init() {
        base.Init();
        if (!(skill.interacterEntity is CharacterEntity)){ return; }
        CharacterEntity hero = skill.interacterEntity as CharacterEntity;

        if(skill.datamodel.trigger.amountDMs.Count < 1) {
            Log.Error("Missing parameter on HpBasedTriggerSkillComponent!");
        }

        AmountDM amountDM = skill.datamodel.trigger.amountDMs[0];
        if (amountDM == null) {
            thresholdHp = 0f;
        } else if (amountDM.amountType == AmountType.QUANTITY) {
            thresholdHp = amountDM.value;
        } else if(amountDM.amountType == AmountType.PERCENTAGE) {
            // A percentage is a fraction of max health: value 0.3 with maxHp 200 gives a threshold
            // of 60.
            thresholdHp = amountDM.value * hero.maxHp;
        }
        hero.onHpModified += HandleonModifiedHp;
    }

    void HandleonModifiedHp(CharacterEntity character) {
        bool hpIsTooLow = character.currentHp <= thresholdHp;
        if (!triggerLock && hpIsTooLow != false) {
            Trigger();
            triggerLock = true;
        } else if (!hpIsTooLow) {
            triggerLock = false;
        }
    }
}
