using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static GameRun;

/// The battle in the mission scene, played as the player plays it: the pre-battle screen's start
/// (the server begins the mission, the scene opens with the mission's model), then taps on the map
/// and clicks on the battle's buttons, with frames run in between.
public class BattleTests : GameTest
{
	const string MissionId = "C01W01M01";
	/// The objective mission: its map holds both headquarters.
	const string ObjectiveMissionId = "C01W02M02";
	static readonly IEnumerable<string> DataModelBuilderMissions = GameServer.DataModelBuilder.CampaignMissionIds.Concat(GameServer.DataModelBuilder.SecondWorldMissionIds);
	/// Seconds of game time in a frame (the battle runs at normal speed).
	static readonly float frame = EngineHost.frameStep;

	/// The tests keep the game's data (persistent data and the streaming assets naming the test's server) in their folder.
	public BattleTests() : base("game-battle-tests")
	{
	}

	/// Boots a player who has finished the tutorial and chosen the light side (its first hero in the
	/// deck, or none), begins the mission on the server and opens the mission scene as the pre-battle
	/// screen's start does, then runs frames until the battle waits for its first wave to be called.
	void StartBattle(bool withHero = true, string missionId = MissionId)
	{
		StartServer();
		// A later mission is open to a player who has won every mission before it.
		foreach (string before in DataModelBuilderMissions.TakeWhile(id => id != missionId))
		{
			server.Account.Profile.missions[before] = new MissionProgress { id = before, difficulty = 1, starsAmount = StarsAmount.THREE, forceSide = ForceSide.LIGHT_SIDE };
		}
		server.Account.ChangeForceSide(new UserChangeForceSideRequest { forceSide = ForceSide.LIGHT_SIDE });
		if (!withHero)
		{
			server.Account.Profile.decks.lightSide = new string[0];
		}
		BootToSideSelection();
		StartMission(missionId);
	}

	/// Closes the card the battle shows for an enemy the player meets for the first time.
	static void CloseNewEnemyCards()
	{
		if (GameObject.Find("NewEnemyPopUpScene/leftButton") != null)
		{
			Click("NewEnemyPopUpScene/leftButton");
		}
	}

	/// Taps the spot and lets its menu (or its tower's) come up.
	static void OpenMenu(BuildableSpot spot)
	{
		TapMap(spot.transform.position);
		RunFrames(1);
	}

	/// Builds, by the spot's menu, the tower whose button sits at the anchor (TL: the range tower).
	static void Build(BuildableSpot spot, string anchor)
	{
		OpenMenu(spot);
		Assert.True(Click(SpotMenu + anchor + "/BuildButton(Clone)"));
		Assert.True(Click(SpotMenu + anchor + "/BuildButton(Clone)/ConfirmButton(Clone)"));
		Assert.True(RunFramesUntil(() => spot.isOccupied, 60));
	}

	static int Credits
	{
		get { return Wallet.instance.coins; }
	}

	[Fact]
	public void WavesSpawnTheirEnemiesAtTheirTimesAndEachEnemyThatGetsThroughCostsItsDefensePoints()
	{
		StartBattle(false);
		EscapeRuleBook rules = Assert.IsType<EscapeRuleBook>(MiniGameManager.instance.ruleBook);
		List<KeyValuePair<float, EnemyEntity>> spawned = new List<KeyValuePair<float, EnemyEntity>>();
		List<EnemyEntity> escaped = new List<EnemyEntity>();
		EntityFactory.instance.OnEnemySpawned += enemy =>
		{
			spawned.Add(new KeyValuePair<float, EnemyEntity>(MiniGameRealTime.instance.time, enemy));
			enemy.onEscape += escaper => escaped.Add(escaper);
		};

		CallFirstWave();
		float called = MiniGameManager.instance.waveStartTime;
		Assert.True(RunFramesUntil(() => spawned.Count >= 7, 30 * 25));

		// Wave 1: five troopers on path_1, one every 2 s from the call; wave 2 at 15 s: troopers on path_1
		// every 1.5 s, robots on path_2 from 4 s later.
		Func<int, float> at = i => spawned[i].Key - called;
		string[] firstWave = spawned.Take(5).Select(p => p.Value.enemyDM.id + "@" + p.Value.walkModule.path.uniSplineId).Distinct().ToArray();
		Assert.Equal(new[] { "EN_TROOPER@path_1" }, firstWave);
		Assert.Equal(new[] { 0f, 2f, 4f, 6f, 8f }, Enumerable.Range(0, 5).Select(i => (float)Math.Round(at(i))).ToArray());
		Assert.InRange(at(5), 15f - frame, 15f + 3 * frame);
		Assert.Equal("EN_TROOPER", spawned[5].Value.enemyDM.id);
		RunFramesUntil(() => spawned.Any(p => p.Value.enemyDM.id == "EN_ROBOT"), 30 * 10);
		KeyValuePair<float, EnemyEntity> robot = spawned.First(p => p.Value.enemyDM.id == "EN_ROBOT");
		Assert.Equal("path_2", robot.Value.walkModule.path.uniSplineId);
		Assert.InRange(robot.Key - called, 19f - frame, 19f + 3 * frame);

		// Nothing stops them: they walk their path to its end, off the map, and each takes its defense points.
		Assert.True(RunFramesUntil(() => escaped.Count >= 3, 30 * 40), "no enemy got through");
		Vector3 exit = escaped[0].walkModule.path.GerExitIndicatorPoint();
		Assert.True(exit.x > MissionController.instance.map.width, "the path ends off the map");
		Assert.Equal(20 - escaped.Sum(e => e.enemyDM.defensePointsTaken), rules.currentLives);
		Assert.StartsWith("Lives " + rules.currentLives + "/20", UIManager.instance.livesLabel.text);
		Assert.All(escaped, e => Assert.True(e == null || e.deadFlag || !EntityFactory.instance.characters.Contains(e)));
	}

	[Fact]
	public void ATowerIsBuiltUpgradedAndSoldOnItsSpotForTheScrapsItsPricesSay()
	{
		StartBattle(false);
		BuildableSpot spot = Spot("towerPoint2");
		Assert.Equal(300, Credits);

		// The empty spot's menu offers the base towers at their build cost: the range tower (70) and the barracks (80);
		// a melee tower in the spot's list has its button at the top anchor.
		TowerDM melee = ThriftUtility.DeserializeBinary<TowerDM>(ThriftUtility.SerializeBinary(ClientDataModel.current.towersDM["TW_RANGE_1"]), true);
		melee.towerClass = TowerClass.MELEE;
		spot.TowerDMs.Add(melee);
		OpenMenu(spot);
		Assert.Equal("70", GameObject.Find(SpotMenu + "TL/BuildButton(Clone)/Price").GetComponent<UILabel>().text);
		Assert.Equal("80", GameObject.Find(SpotMenu + "BR/BuildButton(Clone)/Price").GetComponent<UILabel>().text);
		Assert.NotNull(GameObject.Find(SpotMenu + "T/BuildButton(Clone)"));
		spot.TowerDMs.Remove(melee);
		Assert.True(Click(SpotMenu + "TL/BuildButton(Clone)"));
		Assert.True(Click(SpotMenu + "TL/BuildButton(Clone)/ConfirmButton(Clone)"));
		Assert.True(RunFramesUntil(() => spot.isOccupied, 60));
		TowerEntity tower = Assert.IsAssignableFrom<TowerEntity>(spot.occupant);
		Assert.Equal("TW_RANGE_1", tower.towerDM.id);
		Assert.Equal(230, Credits);
		Assert.Equal("Credits 230", UIManager.instance.coinsLabel.text);

		// The tower's menu: its upgrade (110) and its sale.
		OpenMenu(spot);
		Assert.True(Click(SpotMenu + "T/UpgradeButton(Clone)"));
		Assert.True(Click(SpotMenu + "T/UpgradeButton(Clone)/ConfirmButton(Clone)"));
		Assert.True(RunFramesUntil(() => tower.towerDM.id == "TW_RANGE_2" && !tower.isUpgrading, 90));
		Assert.Equal(120, Credits);

		OpenMenu(spot);
		Assert.Equal("130", GameObject.Find(SpotMenu + "BL/SellButton(Clone)/Price").GetComponent<UILabel>().text);
		Assert.True(Click(SpotMenu + "BL/SellButton(Clone)"));
		Assert.True(Click(SpotMenu + "BL/SellButton(Clone)/ConfirmButton(Clone)"));
		Assert.True(RunFramesUntil(() => !spot.isOccupied, 90));
		Assert.Equal(250, Credits);
		Assert.True(tower == null, "the sold tower is gone");
	}

	[Fact]
	public void ATowerTheScrapsDoNotCoverIsRefused()
	{
		StartBattle(false);
		// Four range towers (4 x 70) leave 20 credits.
		foreach (string name in new[] { "towerPoint0", "towerPoint1", "towerPoint2", "towerPoint3" })
		{
			Build(Spot(name), "TL");
		}
		Assert.Equal(20, Credits);

		BuildableSpot spot = Spot("towerPoint4");
		OpenMenu(spot);
		Assert.True(Click(SpotMenu + "TL/BuildButton(Clone)"));
		Assert.False(Click(SpotMenu + "TL/BuildButton(Clone)/ConfirmButton(Clone)"), "the confirmation took the click");
		RunFrames(30);
		Assert.False(spot.isOccupied);
		Assert.Equal(20, Credits);

		// The built tower's upgrade (110) is refused the same way.
		OpenMenu(Spot("towerPoint0"));
		Assert.True(Click(SpotMenu + "T/UpgradeButton(Clone)"));
		Assert.False(Click(SpotMenu + "T/UpgradeButton(Clone)/ConfirmButton(Clone)"));
		RunFrames(30);
		Assert.Equal("TW_RANGE_1", ((TowerEntity)Spot("towerPoint0").occupant).towerDM.id);
		Assert.Equal(20, Credits);
	}

	[Fact]
	public void TowersAndHeroesShootTheEnemiesInRangeThatDieAndDropTheirCredits()
	{
		StartBattle(true);
		Build(Spot("towerPoint0"), "TL");
		TowerEntity tower = (TowerEntity)Spot("towerPoint0").occupant;
		HeroEntity hero = EntityFactory.instance.heroes.Single();
		int creditsBefore = Credits;
		List<EnemyEntity> dead = new List<EnemyEntity>();
		List<string> badTargets = new List<string>();
		EntityFactory.instance.OnEnemySpawned += enemy => enemy.onDeath += killed => dead.Add((EnemyEntity)killed);
		bool towerShot = false;
		bool heroShot = false;

		CallFirstWave();
		for (int i = 0; i < 30 * 30; i++)
		{
			EngineHost.RunFrame();
			CloseNewEnemyCards();
			foreach (InteracterEntity shooter in new InteracterEntity[] { tower, hero })
			{
				CharacterEntity target = shooter.targetCharacter;
				if (target != null && !target.deadFlag && shooter.isBusy)
				{
					towerShot |= shooter == tower;
					heroShot |= shooter == hero;
					if (!shooter.rangeDetector.entitiesInRange.Contains(target))
					{
						badTargets.Add(shooter.name + " shot " + target.name + " out of range");
					}
				}
			}
		}

		Assert.True(towerShot, "the tower shot no enemy");
		Assert.True(heroShot, "the hero shot no enemy");
		Assert.Empty(badTargets);
		Assert.NotEmpty(dead);
		Assert.All(dead, enemy => Assert.True(enemy.deadFlag && !EntityFactory.instance.characters.Contains(enemy)));
		// Each enemy killed drops its coin drop into the wallet (a trooper 5, a robot 8).
		Assert.Equal(creditsBefore + dead.Sum(enemy => enemy.enemyDM.coinDrop), Credits);
	}

	[Fact]
	public void TheSelectedHeroWalksToWhereThePlayerTapsOnTheRoad()
	{
		StartBattle(true);
		HeroEntity hero = EntityFactory.instance.heroes.Single();
		Vector2 start = hero.position2D;

		// A tap on the hero selects it; a tap on the ground off the roads is refused (a cross shows there).
		TapMap(start + Vector2.up * 20f);
		Assert.Equal(new[] { hero }, InputManager.instance.selectedHeroes);
		TapMap(new Vector2(150f, 150f));
		RunFrames(30);
		Assert.Equal(start, hero.position2D);
		Assert.False(hero.hasTargetPosition);

		// Still selected, a tap on the road sends it there over the map's walkable grid.
		Assert.Equal(new[] { hero }, InputManager.instance.selectedHeroes);
		Vector2 road = new Vector2(300f, 560f);
		TapMap(road);
		Assert.True(hero.hasTargetPosition);
		List<Vector2> walked = new List<Vector2>();
		Assert.True(RunFramesUntil(() =>
		{
			walked.Add(hero.position2D);
			return !hero.hasTargetPosition;
		}, 30 * 20), "the hero never arrived");
		Assert.True((hero.position2D - road).magnitude < 1f, "the hero stopped at " + hero.position2D);
		// It walked at its movement speed: no step longer than a frame's walk.
		for (int i = 1; i < walked.Count; i++)
		{
			Assert.True((walked[i] - walked[i - 1]).magnitude <= hero.movementSpeed * frame + 0.01f);
		}
	}

	[Fact]
	public void TheMissionIsWonWhenTheLastWaveIsClearedAndTheServerRecordsTheWin()
	{
		StartBattle(true);
		Build(Spot("towerPoint0"), "TL");
		Build(Spot("towerPoint2"), "TL");
		Build(Spot("towerPoint3"), "TL");
		CallFirstWave();
		bool finished = RunFramesUntil(() =>
		{
			CloseNewEnemyCards();
			return MissionController.instance.missionFinished;
		}, 30 * 120);
		Assert.True(finished, "the mission never ended");
		EscapeRuleBook rules = (EscapeRuleBook)MiniGameManager.instance.ruleBook;
		Assert.True(rules.currentLives > 0);
		Assert.False(MissionController.instance.HasPendingWaves());
		Assert.DoesNotContain(EntityFactory.instance.characters, c => c.team == Entity.TEAM.ENEMY);
		Assert.True(RunFramesUntil(() => server.Account.Profile.missions.ContainsKey(MissionId), 300), "the server never recorded the win");
		Assert.True(server.Account.Profile.missions[MissionId].starsAmount > 0);
		// The ending popup shows the stars, then the results screen follows.
		Assert.True(RunFramesUntil(() => EngineHost.currentScene == SceneRegistry.PostBattleResultsScene.ToString(), 600), "the results never came");
	}

	[Fact]
	public void TheMissionIsLostWhenTheEnemiesThatGetThroughTakeTheLastLives()
	{
		StartBattle(false);
		EscapeRuleBook rules = (EscapeRuleBook)MiniGameManager.instance.ruleBook;
		// A consumable's way of setting the lives: one left.
		rules.SetLives(1);
		Assert.Equal(1, rules.currentLives);
		CallFirstWave();
		Assert.True(RunFramesUntil(() =>
		{
			CloseNewEnemyCards();
			return MissionController.instance.missionFinished;
		}, 30 * 60), "the mission never ended");
		Assert.Equal(0, rules.currentLives);
		Assert.True(MissionController.instance.HasPendingWaves());
		RunFrames(60);
		Assert.False(server.Account.Profile.missions.ContainsKey(MissionId));
	}

	/// Starts the objective mission, whose map's spots hold both headquarters; the rules found them when the battle began.
	ObjectiveRuleBook StartObjectiveBattle(bool withHero)
	{
		StartBattle(withHero, ObjectiveMissionId);
		ObjectiveRuleBook rules = (ObjectiveRuleBook)MiniGameManager.instance.ruleBook;
		Assert.NotNull(rules.playerHQ);
		Assert.NotNull(rules.enemyHQ);
		Assert.Same(rules.playerHQ, Spot("playerHQ").occupant);
		Assert.Same(rules.enemyHQ, Spot("enemyHQ").occupant);
		Assert.Equal(1000, rules.remainingHp);
		Assert.False(UIManager.instance.livesLabel.gameObject.activeInHierarchy, "no lives in an objective mission");
		return rules;
	}

	/// The strider of a later mission comes with its skills: its war cry, and at half health two troopers called to its
	/// side, whom the war cry strengthens.
	[Fact]
	public void TheStriderCallsTroopersToItsSideAndItsWarCryStrengthensThem()
	{
		StartObjectiveBattle(false);
		List<EnemyEntity> enemies = new List<EnemyEntity>();
		EntityFactory.instance.OnEnemySpawned += enemies.Add;
		CallFirstWave();
		EnemyEntity strider = null;
		Assert.True(RunFramesUntil(() =>
		{
			CloseNewEnemyCards();
			strider = enemies.FirstOrDefault(e => e.enemyDM.id == "EN_STRIDER");
			return strider != null && strider.statusList.Any(s => s.datamodel.id == "ST_AURA");
		}, 30 * 30), "no strider with its war cry");
		int before = enemies.Count;
		strider.ApplyDamageDebug(strider.maxHp * 0.75f);
		Assert.True(RunFramesUntil(() => enemies.Skip(before).Count(e => e.enemyDM.id == "EN_TROOPER" && e.statusList.Any(s => s.datamodel.id == "ST_STRONGER")) == 2, 120), "no troopers called and strengthened");
	}

	[Fact]
	public void AnObjectiveMissionIsLostWhenItsTimeRunsOutAfterTheFirstWave()
	{
		MissionDM mission = null;
		try
		{
			ObjectiveRuleBook rules = StartObjectiveBattle(false);
			// The clock runs from the first wave, for the mission's time (here cut short).
			mission = ClientDataModel.current.missionsDM[ObjectiveMissionId];
			mission.missionDurationSeconds = 5f;
			CallFirstWave();
			RunFrames((int)(4.5f / frame));
			Assert.False(MissionController.instance.missionFinished);
			Assert.True(RunFramesUntil(() => MissionController.instance.missionFinished, 30), "the time ran out without ending the mission");
			Assert.False(rules.playerHQ.deadFlag);
			RunFrames(60);
			Assert.False(server.Account.Profile.missions.ContainsKey(ObjectiveMissionId));
		}
		finally
		{
			if (mission != null)
			{
				mission.missionDurationSeconds = 600f;
			}
		}
	}

	[Fact]
	public void AnObjectiveMissionIsLostWhenTheEnemiesDestroyThePlayersHeadquarters()
	{
		ObjectiveRuleBook rules = StartObjectiveBattle(false);
		// A consumable's way of setting the headquarters' health: little left.
		rules.SetLives(30);
		CallFirstWave();
		Assert.True(RunFramesUntil(() =>
		{
			CloseNewEnemyCards();
			return MissionController.instance.missionFinished;
		}, 30 * 90), "the mission never ended");
		Assert.True(rules.playerHQ.deadFlag);
		Assert.Equal(0, rules.remainingHp);
		Assert.False(rules.enemyHQ.deadFlag);
		RunFrames(60);
		Assert.False(server.Account.Profile.missions.ContainsKey(ObjectiveMissionId));
	}

	[Fact]
	public void AnObjectiveMissionIsWonWhenTheHeroesDestroyTheEnemysHeadquarters()
	{
		ObjectiveRuleBook rules = StartObjectiveBattle(true);
		HeroEntity hero = EntityFactory.instance.heroes.Single();
		// The enemy's headquarters nearly down (the test's shortcut past a long siege).
		rules.enemyHQ.currentHp = 40;
		// Once the battle has begun, the hero, sent along the road to the enemy's headquarters, attacks it when it is in reach.
		CallFirstWave();
		RunFrames(30);
		CloseNewEnemyCards();
		TapMap(hero.position2D + Vector2.up * 20f);
		TapMap(new Vector2(150f, 580f));
		Assert.True(RunFramesUntil(() =>
		{
			CloseNewEnemyCards();
			return MissionController.instance.missionFinished;
		}, 30 * 60), "the mission never ended");
		Assert.True(rules.enemyHQ.deadFlag);
		Assert.False(rules.playerHQ.deadFlag);
		// The stars count the share of the player's headquarters' health left: all of it, three stars.
		Assert.True(RunFramesUntil(() => server.Account.Profile.missions.ContainsKey(ObjectiveMissionId), 300), "the server never recorded the win");
		Assert.Equal(StarsAmount.THREE, server.Account.Profile.missions[ObjectiveMissionId].starsAmount);
	}
}
