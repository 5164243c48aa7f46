using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Creates the battle's entities (heroes, enemies, towers, headquarters, spawns, drones) from the
/// common entity prefab, configures them, and keeps the lists and counters of what is on the map.
/// Characters leave the lists through RemoveEntity when they die or escape; a sold tower stays listed as a
/// destroyed object, which callers skip.
/// </summary>
public class EntityFactory : DisposableSingleton<EntityFactory>
{
	public enum EFFECT_TYPE
	{
		UPGRADING,
		SELLING,
		SPAWN_UPGRADE
	}

	public class CreateEnemyParams
	{
		public EnemyDM enemyDM;
		public int level;
		/// <summary>
		/// Spline to walk; null for enemies moved by their behaviour (arena).
		/// </summary>
		public UniSplineComponent path;
		public bool isFirstOfSubwave;
		/// <summary>
		/// Seconds before the enemy retreats; zero or less for none.
		/// </summary>
		public float retreatTimer;
		public string missionWaveId;
		public string missionSubWaveId;
		/// <summary>
		/// Distance already walked along the path, for enemies that appear mid-path.
		/// </summary>
		public float a_traveledDistance;
		public bool createdFromSkill;
		public Vector2 position2D;
	}

	public class CreateSpawnParams
	{
		public SpawnEntityDM spawnDM;
		public int level;
		public Vector2 position2D;
		/// <summary>
		/// Zero or less: the spawn stays until killed.
		/// </summary>
		public float lifeTimeSeconds;
	}

	/// <summary>
	/// Root object of every entity: EntityPrefabBehaviour, the asset proxy and the
	/// Transformer/Colliders hierarchy. The entity component is added per kind.
	/// </summary>
	public GameObject entityPrefab;

	public GameObject upgradingHaloPrefab;
	public GameObject sellingHaloPrefab;
	public GameObject spawnUpgradeHaloPrefab;
	/// <summary>
	/// Seconds of game time a halo effect plays before its callback runs.
	/// </summary>
	public float haloEffectDuration = 1f;

	public event Action<EnemyEntity> OnEnemySpawned;
	public event Action<TowerEntity> OnTowerBuilt;
	public event Action<int> onHeroesCounterUpdated;

	private List<Entity> _entities = new List<Entity>();
	private List<CharacterEntity> _characters = new List<CharacterEntity>();
	private List<HeroEntity> _heroes = new List<HeroEntity>();
	private List<TowerEntity> _towers = new List<TowerEntity>();
	private List<DebrisEntity> _debrisEntities = new List<DebrisEntity>();

	public List<Entity> entities { get { return _entities; } }
	public List<CharacterEntity> characters { get { return _characters; } }
	public List<HeroEntity> heroes { get { return _heroes; } }
	public List<TowerEntity> towers { get { return _towers; } }
	public List<DebrisEntity> debrisEntities { get { return _debrisEntities; } }

	/// <summary>
	/// The characters fighting on the player's side (heroes and their spawns).
	/// </summary>
	public IEnumerable<CharacterEntity> playerSideCharacters
	{
		get
		{
			foreach (CharacterEntity character in _characters)
			{
				if (character.team == Entity.TEAM.PLAYER)
				{
					yield return character;
				}
			}
		}
	}

	public int enemiesCounter { get; private set; }
	public int heroesCounter { get; private set; }

	public void CreateHero(HeroInstance heroInstance, Vector2 position2D, Action<HeroEntity> cb)
	{
		StartCoroutine(CreateHeroCoroutine(heroInstance, position2D, cb));
	}

	private IEnumerator CreateHeroCoroutine(HeroInstance heroInstance, Vector2 position2D, Action<HeroEntity> cb)
	{
		HeroEntity hero = CreateEntity<HeroEntity>(heroInstance.heroId, MissionController.instance.heroesContainer, position2D);
		yield return StartCoroutine(hero.ConfigureCoroutine(heroInstance, position2D));
		// The hero's skill (its evolution's), fired from its icon.
		if (heroInstance.skillDM != null)
		{
			SkillFactory.instance.CreateSkill(hero, heroInstance.skillDM);
		}

		AddEntity(hero);
		// The battle's UI gives the hero its icon (scenes without the battle UI have none).
		if (UIManager.instance != null)
		{
			UIManager.instance.HeroCreatedHandler(hero);
		}
		cb(hero);
	}

	public void CreateEnemy(CreateEnemyParams enemyParams, Action<EnemyEntity> cb)
	{
		StartCoroutine(CreateEnemyCoroutine(enemyParams, cb));
	}

	private IEnumerator CreateEnemyCoroutine(CreateEnemyParams enemyParams, Action<EnemyEntity> cb)
	{
		EnemyEntity enemy = CreateEntity<EnemyEntity>(enemyParams.enemyDM.id, MissionController.instance.enemiesContainer, enemyParams.position2D);
		yield return StartCoroutine(enemy.ConfigureCoroutine(enemyParams));
		// The enemy's skills, each set off by its own trigger.
		if (enemy.allSkillsDM != null)
		{
			foreach (SkillDM skillDM in enemy.allSkillsDM)
			{
				SkillFactory.instance.CreateSkill(enemy, skillDM);
			}
		}

		if (enemy.walkModule != null)
		{
			enemy.walkModule.traveledDistance = enemyParams.a_traveledDistance;
		}

		AddEntity(enemy);
		// Listeners give the enemy its behaviour, which the retreat timer needs.
		if (OnEnemySpawned != null)
		{
			OnEnemySpawned(enemy);
		}
		if (enemyParams.retreatTimer > 0f)
		{
			enemy.SetRetreatTimer(enemyParams.retreatTimer);
		}
		cb(enemy);
	}

	/// <summary>
	/// A hero for staged fights (theater, tests) that cannot be hurt and walks at the speed it is
	/// given. Like all dummies it goes in the spawns container.
	/// </summary>
	public void CreateDummyHero(HeroInstance heroInstance, Vector2 position2D, Action<DummyHeroEntity> cb)
	{
		StartCoroutine(CreateDummyHeroCoroutine(heroInstance, position2D, cb));
	}

	private IEnumerator CreateDummyHeroCoroutine(HeroInstance heroInstance, Vector2 position2D, Action<DummyHeroEntity> cb)
	{
		DummyHeroEntity hero = CreateEntity<DummyHeroEntity>(heroInstance.heroId, MissionController.instance.spawnsContainer, position2D);
		yield return StartCoroutine(hero.ConfigureCoroutine(heroInstance, position2D));

		AddEntity(hero);
		cb(hero);
	}

	/// <summary>
	/// A test enemy with the given hit points that walks where it is told; it is not announced
	/// through OnEnemySpawned, so no rule book takes it over.
	/// </summary>
	public void CreateDummyEnemy(EnemyDM enemyDM, TheaterController.DummyEnemyDef dummyDef, Action<DummyEnemyEntity> cb)
	{
		StartCoroutine(CreateDummyEnemyCoroutine(enemyDM, dummyDef, cb));
	}

	private IEnumerator CreateDummyEnemyCoroutine(EnemyDM enemyDM, TheaterController.DummyEnemyDef dummyDef, Action<DummyEnemyEntity> cb)
	{
		DummyEnemyEntity enemy = CreateEntity<DummyEnemyEntity>(enemyDM.id, MissionController.instance.spawnsContainer, Vector2.zero);
		CreateEnemyParams enemyParams = new CreateEnemyParams
		{
			enemyDM = enemyDM,
			level = 1,
			isFirstOfSubwave = true
		};
		yield return StartCoroutine(enemy.ConfigureCoroutine(enemyParams));
		enemy.currentHp = dummyDef.hp;

		AddEntity(enemy);
		cb(enemy);
	}

	/// <summary>
	/// A tower placed by the mission (pre-built or arena set-up); preBuiltEntityDM, when given,
	/// sets what the player may do with it.
	/// </summary>
	public void CreateTower(TowerInstance towerInstance, Vector2 position2D, PreBuiltEntityDM preBuiltEntityDM, Action<TowerEntity> cb)
	{
		StartCoroutine(CreateTowerCoroutine(towerInstance, position2D, preBuiltEntityDM, false, cb));
	}

	/// <summary>
	/// A tower built by the player; OnTowerBuilt is raised once it stands.
	/// </summary>
	public AsyncResult<TowerEntity> CreateTowerAsync(TowerInstance towerInstance, Vector2 position2D)
	{
		AsyncResult<TowerEntity> result = new AsyncResult<TowerEntity>();
		StartCoroutine(CreateTowerCoroutine(towerInstance, position2D, null, true, delegate(TowerEntity tower)
		{
			result.value = tower;
			result.isDone = true;
		}));
		return result;
	}

	private IEnumerator CreateTowerCoroutine(TowerInstance towerInstance, Vector2 position2D, PreBuiltEntityDM preBuiltEntityDM, bool builtByPlayer, Action<TowerEntity> cb)
	{
		TowerEntity tower = CreateTowerEntity(towerInstance.towerDM, position2D);
		// Set before configuring, which reports only towers that were not pre-built.
		tower.ConfigureFromTowerSpot(preBuiltEntityDM);
		yield return StartCoroutine(tower.ConfigureCoroutine(towerInstance));

		AddEntity(tower);
		if (builtByPlayer && OnTowerBuilt != null)
		{
			OnTowerBuilt(tower);
		}
		cb(tower);
	}

	/// <summary>
	/// The tower's kind picks its behaviour: spawner, multi-target, support or plain ranged.
	/// </summary>
	private TowerEntity CreateTowerEntity(TowerDM towerDM, Vector2 position2D)
	{
		Transform container = MissionController.instance.towersContainer;
		if (towerDM.towerType == TowerType.SPAWNER)
		{
			return CreateEntity<SpawnerTowerEntity>(towerDM.id, container, position2D);
		}
		if (towerDM.towerType == TowerType.MULTITARGETRANGE)
		{
			return CreateEntity<MultiTargetRangeTowerEntity>(towerDM.id, container, position2D);
		}
		if (towerDM.towerClass == TowerClass.SUPPORT)
		{
			return CreateEntity<SupportTowerEntity>(towerDM.id, container, position2D);
		}
		return CreateEntity<RangeTowerEntity>(towerDM.id, container, position2D);
	}

	/// <summary>
	/// The player's headquarters of the data model's id, which the mission's map places (objective
	/// missions); it stands with the buildings.
	/// </summary>
	public void CreatePlayerHQ(string headQuartersId, Vector2 position2D, Action<PlayerHQEntity> cb)
	{
		StartCoroutine(CreatePlayerHQCoroutine(headQuartersId, position2D, cb));
	}

	private IEnumerator CreatePlayerHQCoroutine(string headQuartersId, Vector2 position2D, Action<PlayerHQEntity> cb)
	{
		PlayerHQEntity hq = CreateEntity<PlayerHQEntity>(headQuartersId, MissionController.instance.towersContainer, position2D);
		yield return StartCoroutine(hq.ConfigureCoroutine(ClientDataModel.current.headquartersDM[headQuartersId]));

		AddEntity(hq);
		cb(hq);
	}

	/// <summary>
	/// The enemy's headquarters of the data model's id, which the mission's map places (objective
	/// missions).
	/// </summary>
	public void CreateEnemyHQ(string headQuartersId, Vector2 position2D, Action<EnemyHQEntity> cb)
	{
		StartCoroutine(CreateEnemyHQCoroutine(headQuartersId, position2D, cb));
	}

	private IEnumerator CreateEnemyHQCoroutine(string headQuartersId, Vector2 position2D, Action<EnemyHQEntity> cb)
	{
		EnemyHQEntity hq = CreateEntity<EnemyHQEntity>(headQuartersId, MissionController.instance.towersContainer, position2D);
		yield return StartCoroutine(hq.ConfigureCoroutine(ClientDataModel.current.headquartersDM[headQuartersId]));

		AddEntity(hq);
		cb(hq);
	}

	public void CreateSpawn(CreateSpawnParams spawnParams, Action<SpawnEntity> cb)
	{
		StartCoroutine(CreateSpawnCoroutine(spawnParams, cb));
	}

	private IEnumerator CreateSpawnCoroutine(CreateSpawnParams spawnParams, Action<SpawnEntity> cb)
	{
		SpawnEntity spawn = CreateEntity<SpawnEntity>(spawnParams.spawnDM.id, MissionController.instance.spawnsContainer, spawnParams.position2D);
		yield return StartCoroutine(spawn.ConfigureCoroutine(spawnParams.spawnDM, spawnParams.level, spawnParams.lifeTimeSeconds));

		AddEntity(spawn);
		cb(spawn);
	}

	/// <summary>
	/// A drone that circles owner, starting at initialOffsetAngleRad.
	/// </summary>
	public void CreateDrone(SpawnEntityDM spawnDM, CharacterEntity owner, int level, float lifeTime, float initialOffsetAngleRad, Action<DroneEntity> cb)
	{
		StartCoroutine(CreateDroneCoroutine(spawnDM, owner, level, lifeTime, initialOffsetAngleRad, cb));
	}

	private IEnumerator CreateDroneCoroutine(SpawnEntityDM spawnDM, CharacterEntity owner, int level, float lifeTime, float initialOffsetAngleRad, Action<DroneEntity> cb)
	{
		DroneEntity drone = CreateEntity<DroneEntity>(spawnDM.id, MissionController.instance.spawnsContainer, owner.position2D);
		yield return StartCoroutine(drone.ConfigureCoroutine(spawnDM, owner, level, lifeTime, initialOffsetAngleRad));

		AddEntity(drone);
		cb(drone);
	}

	/// <summary>
	/// Plays the halo of the given kind at a map position, then calls cb.
	/// </summary>
	public void CreateHaloEffect(Vector2 position2D, EFFECT_TYPE effectType, Action cb)
	{
		StartCoroutine(CreateHaloEffectCoroutine(position2D, effectType, cb));
	}

	private IEnumerator CreateHaloEffectCoroutine(Vector2 position2D, EFFECT_TYPE effectType, Action cb)
	{
		GameObject halo = Instantiate(GetHaloPrefab(effectType)) as GameObject;
		halo.transform.parent = MissionController.instance.particlesContainer;
		halo.transform.position = position2D.GetEntityPosition3D();

		yield return StartCoroutine(Singleton<MiniGameRealTime>.instance.Wait(haloEffectDuration));

		Destroy(halo);
		cb();
	}

	private GameObject GetHaloPrefab(EFFECT_TYPE effectType)
	{
		switch (effectType)
		{
			case EFFECT_TYPE.UPGRADING:
				return upgradingHaloPrefab;
			case EFFECT_TYPE.SELLING:
				return sellingHaloPrefab;
			default:
				return spawnUpgradeHaloPrefab;
		}
	}

	/// <summary>
	/// Takes a dead or escaped character off the map's lists.
	/// </summary>
	public void RemoveEntity(Entity entity)
	{
		if (!_entities.Remove(entity))
		{
			return;
		}

		CharacterEntity character = entity as CharacterEntity;
		if (character != null)
		{
			_characters.Remove(character);
		}
		if (entity is EnemyEntity)
		{
			enemiesCounter--;
		}

		HeroEntity hero = entity as HeroEntity;
		if (hero != null)
		{
			_heroes.Remove(hero);
			heroesCounter--;
			if (onHeroesCounterUpdated != null)
			{
				onHeroesCounterUpdated(heroesCounter);
			}
		}

		TowerEntity tower = entity as TowerEntity;
		if (tower != null)
		{
			_towers.Remove(tower);
		}

		DebrisEntity debris = entity as DebrisEntity;
		if (debris != null)
		{
			_debrisEntities.Remove(debris);
		}
	}

	private void AddEntity(Entity entity)
	{
		_entities.Add(entity);

		CharacterEntity character = entity as CharacterEntity;
		if (character != null)
		{
			_characters.Add(character);
		}
		if (entity is EnemyEntity)
		{
			enemiesCounter++;
		}

		HeroEntity hero = entity as HeroEntity;
		if (hero != null)
		{
			_heroes.Add(hero);
			heroesCounter++;
			if (onHeroesCounterUpdated != null)
			{
				onHeroesCounterUpdated(heroesCounter);
			}
		}

		TowerEntity tower = entity as TowerEntity;
		if (tower != null)
		{
			_towers.Add(tower);
		}
	}

	/// <summary>
	/// A copy of the entity prefab under container, at the map position, with the entity
	/// component T.
	/// </summary>
	private T CreateEntity<T>(string name, Transform container, Vector2 position2D) where T : Entity
	{
		GameObject go = Instantiate(entityPrefab) as GameObject;
		go.name = name;
		go.transform.parent = container;
		T entity = go.AddComponent<T>();
		entity.position2D = position2D;
		return entity;
	}
}
