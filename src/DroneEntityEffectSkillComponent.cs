/*
 * Creates drones for each entity the skill's scope reaches. The first amount sets how many drones,
 * and the second amount goes to the drone factory and to a stacking counter. The target's hero or
 * enemy level sets the drones' level. Caster data on the spawn model comes from the skill's
 * interacting entity, not from the target.
 */
using UnityEngine;

public class DroneEntityEffectSkillComponent : EffectSkillComponent {

	public override void ExcecuteScopeTarget (Entity e){
		Log.Debug("DroneEntityEffectSkillComponent:ExcecuteScopeTarget");
		AmountDM amount = effectDatamodel.firstAmount;
		if (amount.amountType != AmountType.QUANTITY){
			Log.Error("Amount should be quantity");
			return;
		}

		var heroEntity = e as HeroEntity;
		var enemyEntity = e as EnemyEntity;

		var casterDm = e as CharacterEntity;
		if(casterDm == null){
			Log.Error("Drone: caster entity is not character entity");
		}

		int level = 0;
		if(heroEntity != null){
			level = heroEntity.heroInstance.level;
		}else if(enemyEntity != null){
			level = enemyEntity.level;
		}else{
			Log.Error("Drone: caster entity is not either enemy or hero");
		}

		// The drone count truncates the first amount, so 2.7 yields 2 drones, and zero or less
		// skips the loop.
		int droneNum = Mathf.FloorToInt(amount.value);
		for(int i = 0; i < droneNum; i++){
			//prepare data for spawn
			SpawnEntityDM spawnData = ClientDataModel.current.spawnsDM[this.effectDatamodel.spawnId];
			spawnData.casterReference = skill.interacterEntity;
			//drone source is either hero or enemy
			if(spawnData.casterReference != null){
				if(spawnData.casterReference is HeroEntity){
					var hero = (HeroEntity)spawnData.casterReference;
					spawnData.casterEntityId = hero.heroInstance.heroId;
					spawnData.casterEntityType = EntityType.Hero;
				}else if(spawnData.casterReference is EnemyEntity){
					var enemy = (EnemyEntity)spawnData.casterReference;
					spawnData.casterEntityId = enemy.enemyDM.id;
					spawnData.casterEntityType = EntityType.Enemy;
				}
			}

			// Drones are spaced evenly around a circle: with 3 drones, i of 0, 1 and 2 gives 0,
			// 120 and 240 degrees, passed on in radians.
			DisposableSingleton<EntityFactory>.instance.CreateDrone(ClientDataModel.current.spawnsDM[this.effectDatamodel.spawnId], casterDm, level, this.effectDatamodel.secondAmount.value, ((float)i)/((float)droneNum)*360*Mathf.Deg2Rad, (DroneEntity drone) => {
			});
		}

		// The base call attaches the target asset to e before the counter is created and
		// completion is signalled.
		base.ExcecuteScopeTarget(e);
		DisposableSingleton<SkillFactory>.instance.CreateCounterGameObject(casterDm, this.effectDatamodel.secondAmount.value, SkillEffectTimerController.ConfigureType.Stack);
		NotifyExecutionCompleted();
	}
}
