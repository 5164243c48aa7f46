using System;
using System.Collections;

/// <summary>
/// Summons the configured spawn entity around a point chosen by the skill's scope. Each index gets
/// its own slot on a circle of fixed radius, so several spawns from one cast do not overlap.
/// </summary>
public class CreateSpawnEntityEffectSkillComponent : CreateEntityEffectSkillComponent{

	private const float radius = 20;

	public CreateSpawnEntityEffectSkillComponent():base(){
	}

	/// <summary>
	/// The point the circle is centred on. A scope that is not mouse, self or area logs an error
	/// and falls back to the world origin, so spawns still appear, just at zero.
	/// </summary>
	private UnityEngine.Vector2 spawnPoint{
		get{
			if(skill.scope is MousePositionScopeSkillComponent){
				return skill.skillParams.GetPosition();
			}

			if(skill.scope is SelfScopeSkillComponent){
				return skill.interacterEntity.position2D;
			}

			var areaScope = skill.scope as AreaScopeSkillComponent;
			if(areaScope != null){
				return areaScope.center;
			}
			
			Log.Error("CreateSpawnEntityEffectSkillComponent: non compatible scope (implement!)");

			return UnityEngine.Vector2.zero;
		}
	}

	/// <summary>
	/// Falls back to level 1 when no MiniGameManager instance exists.
	/// </summary>
	private int level{
		get{
			return DisposableSingleton<MiniGameManager>.instance != null ? DisposableSingleton<MiniGameManager>.instance.MissionLevel : 1;
		}
	}

	protected override void CreateEntity(int index, Action<CharacterEntity> cb){
		if(skill.datamodel.skillApplyMethod == SkillApplyMethod.DOUBLE_TAP)
		{
			// Double-tap skills create their entity one real-time second later than other apply
			// methods.
			StartCoroutine(CreateEntityWITHDELAYHACK(index, cb));
		}
		else
		{
			StartCoroutine(CreateSpawnMethod(index, cb));
		}

	}

	/// <summary>
	/// Waits 1 second and then create the entity.
	/// </summary>
	/// <returns>The entity with delayhack.</returns>
	private IEnumerator CreateEntityWITHDELAYHACK(int index, Action<CharacterEntity> cb){
		yield return StartCoroutine(MiniGameRealTime.instance.Wait(1.0f));
		StartCoroutine(CreateSpawnMethod(index, cb));
	}

	private IEnumerator CreateSpawnMethod(int index, Action<CharacterEntity> cb){
		// Index and quantity give the slot on the circle, with 135 passed as the angle offset.
		// With quantity 4, indices 0 to 3 sit a quarter turn apart, 20 units from the spawn point.
		var pos = VectorUtils.GetPosition2D(VectorUtils.CircularPosition(index, quantity, radius, 135.0f)) + spawnPoint;
		var spawnParams = new EntityFactory.CreateSpawnParams();
		spawnParams.spawnDM = ClientDataModel.current.spawnsDM.TryGetValue(entityId);//Find spawnDM from local game data via spawnId
		// An unknown entityId ends the coroutine, so cb is never called for this index.
		if(spawnParams.spawnDM == null){ Log.Error("Unable to spawn entityId: {0}. Not found in SpawnsDM.", entityId); yield break; }
		spawnParams.level = level;
		spawnParams.position2D = pos;
		spawnParams.lifeTimeSeconds = effectDatamodel.secondAmount.value;

		SetCasterSpawnParamsFromSkill(spawnParams);
		// We use this variable to avoid undesired creation of spawns while the effect is active
		// In consumables this is a very annoying and unnatural behaviour. In tower skills no
		// case has been found so far that needs this. Only halting skills for consumables
		bool waiting = false; // Used to avoid undesired creation of spawns
		// Only effects that were not triggered, and whose spawn data is not cast by a consumable,
		// wait for the halo effect to finish. Triggered effects and consumables spawn at once.
		if (effectDatamodel.effectType != EffectType.TRIGGERED_CREATE_SPAWN_ENTITY &&
		    //if the effect has not been triggered by another effect
		    spawnParams.spawnDM.casterEntityType != EntityType.Consumable)
		    //in this case, we only change the behaviour to improve consumables ux
		{
			waiting = true;
			// The halo callback clears the flag, and the loop below then releases the spawn. If
			// the callback never fires, the spawn is never created.
			DisposableSingleton<EntityFactory>.instance.CreateHaloEffect(pos, EntityFactory.EFFECT_TYPE.SPAWN_UPGRADE, () => {
				waiting = false;
			});
		}
		while(waiting) yield return null;
		SetCasterSpawnParamsFromSkill(spawnParams);
		// The guard position is set to the slot position, so the spawn holds its place on the
		// circle and not at the centre.
		DisposableSingleton<EntityFactory>.instance.CreateSpawn(spawnParams, (SpawnEntity spawn) => {
			spawn.SetGuardPosition(pos);
			cb(spawn);
		});
	}

	/// <summary>
	/// Writes caster data onto the shared spawn data model, not onto a copy, so the last cast using
	/// this spawn id decides its caster. A spawn casting a spawn passes on its own caster type and
	/// id, so ownership traces back to the first caster. Any other interacter type leaves the
	/// caster fields unchanged.
	/// </summary>
	private void SetCasterSpawnParamsFromSkill(EntityFactory.CreateSpawnParams spawnParams){
		if(skill.interacterDM is ConsumableDM){
			spawnParams.spawnDM.casterEntityType = EntityType.Consumable;
			spawnParams.spawnDM.casterEntityId = skill.interacterDM.interacterId;
			spawnParams.spawnDM.casterReference = skill.interacterEntity;
		}else if(skill.interacterDM is TowerDM){
			spawnParams.spawnDM.casterEntityType = EntityType.Tower;
			spawnParams.spawnDM.casterEntityId = skill.interacterDM.interacterId;
			spawnParams.spawnDM.casterReference = skill.interacterEntity;
		}else if(skill.interacterDM is HeroDM){
			spawnParams.spawnDM.casterEntityType = EntityType.Hero;
			spawnParams.spawnDM.casterEntityId = skill.interacterDM.interacterId;
			spawnParams.spawnDM.casterReference = skill.interacterEntity;
		}else if(skill.interacterDM is EnemyDM){
			spawnParams.spawnDM.casterEntityType = EntityType.Enemy;
			spawnParams.spawnDM.casterEntityId = skill.interacterDM.interacterId;
			spawnParams.spawnDM.casterReference = skill.interacterEntity;
		}else if(skill.interacterDM is SpawnEntityDM){
			var sd = skill.interacterDM as SpawnEntityDM;
			spawnParams.spawnDM.casterEntityType = sd.casterEntityType;
			spawnParams.spawnDM.casterEntityId = sd.casterEntityId;
			spawnParams.spawnDM.casterReference = skill.interacterEntity;
		}
	}
}
