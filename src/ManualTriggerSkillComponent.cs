/*
 * Triggers the skill on an explicit Execute call, first spawning an activation effect under the
 * caster's particle container when the caster is a hero.
 */
using UnityEngine;

public class ManualTriggerSkillComponent : TriggerSkillComponent
{
    public virtual void Execute() {
        // Skill activation effect
        if (skill.interacterEntity is HeroEntity) {
            AssetFactory.AssetFactoryParams afp = new AssetFactory.AssetFactoryParams();
            afp.prefabGameObject = DisposableSingleton<SkillFactory>.instance.skillActivationPrefab;
            afp.parent = skill.interacterEntity.entityPrefabBehaviour.particlesContainer.transform;
            Singleton<AssetFactory>.instance.LoadAsset(afp);
        }

        Trigger();
    }
}
