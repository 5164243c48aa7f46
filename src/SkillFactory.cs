/*
 * Creates, replaces and removes skills on entities, and shows a timer counter for skill effects.
 * Skills are built as child objects under the entity's skills container and given the caster and
 * its team. They are then initialized either with a data model or with no arguments. The factory
 * also holds the activation and counter prefabs that other skill code uses.
 */
using UnityEngine;
using System.Collections;

public class SkillFactory : DisposableSingleton<SkillFactory>
{
    const string DEFAULT_NO_NAME_SKILL = "default_skill";

    public GameObject skillActivationPrefab;
    public GameObject effectCounterPrefab;

    public void CreateCounterGameObject(InteracterEntity entity, float counterTimeOut, SkillEffectTimerController.ConfigureType configureType) {
        entity.StartCoroutine(CreaterCounterGameObject(entity, counterTimeOut, configureType));
    }

    /// <summary>
    /// Reuses a counter already under the entity's particle container, reconfiguring it in the
    /// chosen mode. Otherwise it loads the counter prefab and, once loaded, configures it to stack.
    /// The remaining time is cut by the time spent loading, so a 5 second counter that took 0.2
    /// seconds to load runs for 4.8.
    /// </summary>
    private IEnumerator CreaterCounterGameObject(InteracterEntity entity, float counterTimeOut, SkillEffectTimerController.ConfigureType configureType) {
        float startTime = Singleton<MiniGameRealTime>.instance.time;

        SkillEffectTimerController timerController = null;
        timerController = entity.entityPrefabBehaviour.particlesContainer.GetComponentInChildren<SkillEffectTimerController>();
        if (timerController != null) {
            float elapsedTime = Singleton<MiniGameRealTime>.instance.time - startTime;
            if(configureType == SkillEffectTimerController.ConfigureType.UpdateLatest) {
                timerController.Configure(counterTimeOut - elapsedTime, SkillEffectTimerController.ConfigureType.UpdateLatest);
            }
            else {
                timerController.Configure(counterTimeOut - elapsedTime, SkillEffectTimerController.ConfigureType.Stack);
            }
            yield break;
        }

        AssetFactory.AssetFactoryParams afp = new AssetFactory.AssetFactoryParams();
        afp.prefabGameObject = this.effectCounterPrefab;
        afp.timeForSelfDestruct = -1f;
        afp.parent = entity.entityPrefabBehaviour.particlesContainer.transform;
        
        AsyncResult<PrefabProxy> acPrefab = Singleton<AssetFactory>.instance.LoadAsset(afp);
        yield return entity.StartCoroutine(acPrefab.WaitForCompletition());
        if (!acPrefab.error) {
            timerController = acPrefab.value.Prefab.GetComponent<SkillEffectTimerController>();
            if (timerController != null) {
                float elapsedTime2 = Singleton<MiniGameRealTime>.instance.time - startTime;
                timerController.Configure(counterTimeOut - elapsedTime2, SkillEffectTimerController.ConfigureType.Stack);
            }
        }
    }

	public Skill AttachSkill(GameObject go, SkillDM dm) {
        Skill skill = go.AddComponent<Skill>();
        skill.Init(dm);
        return skill;
    }
    
    /// <summary>
    /// Builds a skill with the default name and no data model, and returns null when the entity has
    /// no skills container.
    /// </summary>
    public Skill CreateSkill(InteracterEntity c) {
        Skill skill = ConfigureSkill(c, DEFAULT_NO_NAME_SKILL);
        if (skill != null) {
            skill.Init();
        }
        return skill;
    }

    public Skill CreateSkill(InteracterEntity c, SkillDM datamodel) {
        Skill skill = ConfigureSkill(c, datamodel.id);
        skill.Init(datamodel);
        return skill;
    }

    /// <summary>
    /// Names the new object with the given id and parents it under the entity's skills container.
    /// When that container is missing, it only logs a warning and returns null.
    /// </summary>
    private Skill ConfigureSkill(InteracterEntity c, string skillId) {
        Skill skill = null;
        if (c.entityPrefabBehaviour.skills != null) {
            GameObject skillGO = new GameObject(skillId);
            skill = skillGO.AddComponent<Skill>();
            skillGO.transform.parent = c.entityPrefabBehaviour.skills.transform;
            skill.interacterEntity = c;
            skill.interacterDM = c.interacterDM;
            if (c != null) {
                skill.casterTeam = c.team;
            }
        } else {
            Log.Warning(this, "Entity {0} doesn't have any skills or aren't asigned to. [entityPrefabBehavior.skills is null]", c.name);
        }
        return skill;
    }

    /// <summary>
    /// Removes by id and then builds the new skill with Init(newSkill).
    /// </summary>
    public Skill UpgradeSkill(InteracterEntity c, SkillDM oldSkill, SkillDM newSkill) {
        // Destroy takes effect later in the frame, so the old and new skill briefly exist side by
        // side.
        RemoveSkill(c, oldSkill);

		Skill skill = ConfigureSkill(c, newSkill.id);
        skill.Init(newSkill);
		return skill;
	}

    /// <summary>
    /// Destroys the object of every skill under the entity whose data model id matches, so
    /// duplicates with the same id are all removed.
    /// </summary>
    public void RemoveSkill(InteracterEntity c, SkillDM skillDefToRemove) {
        Skill[] skills = c.entityPrefabBehaviour.skills.GetComponentsInChildren<Skill>();
        if (skills == null || skills.Length == 0) {
            Log.Debug("This gameobject [{0}] doesn't have skills to remove", c.gameObject.name);
            return;
        }
        foreach(Skill skill in skills) {
            if (skill == null) {
                continue;
            }
            if (skill.datamodel.id == skillDefToRemove.id) {
                Log.Debug("GameObject {0} is going to be destroyed by SkillFactory", skill.gameObject.name);
                GameObject.Destroy(skill.gameObject);
            }
        }
    }
}
