/*
 * Triggers the skill each time its entity raises its attack event, subscribing in Init. Without an
 * entity it logs an error and never triggers.
 */
using UnityEngine;

public sealed class OnHitTriggerSkillComponent : TriggerSkillComponent
{
    public override void Init() {
        base.Init();
        if (skill.interacterEntity == null) {
            Log.Error(this, "Unable to suscribe to OnAttack event for skill {0} and trigger: {1} because there is no reference to interacterEntity", skill.datamodel.id, skill.datamodel.skillTriggerId);
            return;
        }
        skill.interacterEntity.onAttack += HandleonAttack;
    }

    private void HandleonAttack() {
        Trigger();
    }
}
