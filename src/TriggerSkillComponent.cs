/*
 * Base for skill triggers: Trigger runs the skill's effects, either queued behind the caster's
 * skill animation or straight away. Pre-execution runs for every effect first. Then each effect
 * executes, either at once or after its delay on a coroutine owned by the skill factory.
 */
using UnityEngine;
using System.Collections;

public abstract class TriggerSkillComponent : SkillComponent {
	protected void Trigger() {
        if (skill.datamodel.useAnimation) {
            skill.interacterEntity.animationAction.animationId = BaseAssetController.AnimationId.skill;
            skill.interacterEntity.EnqueueSkill(skill.interacterEntity.animationAction, RunEffectList, RunInitEffectList, skill.interacterEntity.skillsInterruptsAnimation);
        } else {
            RunInitEffectList();
            RunEffectList();
        }
    }
    
    private void RunEffectList() {
        foreach(EffectSkillComponent esc in skill.effectList) {
            if (esc.effectDatamodel.delaySeconds > 0) {
                // The coroutine runs on the factory, so delayed effects do not depend on this
                // component staying active.
                DisposableSingleton<SkillFactory>.instance.StartCoroutine(RunEffectWithDelay(esc));
            } else {
                esc.Excecute();
            }
        }
    }

    private IEnumerator RunEffectWithDelay(EffectSkillComponent esc) {
        yield return DisposableSingleton<SkillFactory>.instance.StartCoroutine(Singleton<MiniGameRealTime>.instance.Wait(esc.effectDatamodel.delaySeconds));
        esc.Excecute();
    }
    
    private void RunInitEffectList() {
        foreach(EffectSkillComponent esc in  skill.effectList) {
            esc.PreExcecute();
        }
    }
}
