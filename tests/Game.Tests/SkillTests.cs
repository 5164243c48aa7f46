using System;
using System.Collections.Generic;
using System.Linq;
using GameServer;
using StatusOnMap;
using UnityEngine;
using Xunit;
using static GameRun;

public class SkillTests : GameTest
{
	private const string MissionId = "C01W01M01";

	/// <summary>
	/// Seconds per frame; durations become frame counts, so at 1/60 s, 3 s is 180 frames.
	/// </summary>
	private static readonly float frame = EngineHost.frameStep;

	/// <summary>
	/// Single throws unless the battle holds exactly one hero.
	/// </summary>
	private static HeroEntity Hero => DisposableSingleton<EntityFactory>.instance.heroes.Single();

	public SkillTests() : base("game-skill-tests")
	{
	}

	private void StartBattle()
	{
		StartServer();
		server.Account.ChangeForceSide(new UserChangeForceSideRequest
		{
			forceSide = ForceSide.LIGHT_SIDE
		});
		BootToSideSelection();
		StartMission(MissionId);
	}

	/// <summary>
	/// The spawn handler is attached before the wave is called so no spawn is missed. It is never
	/// removed, so the returned list keeps gaining enemies spawned later in the same battle and may
	/// hold more than n.
	/// </summary>
	private static List<EnemyEntity> CallWaveUntilEnemies(int n)
	{
		List<EnemyEntity> enemies = new List<EnemyEntity>();
		DisposableSingleton<EntityFactory>.instance.OnEnemySpawned += (EnemyEntity enemy) =>
		{
			enemies.Add(enemy);
		};
		GameObject gameObject = DisposableSingleton<WaveMarkerUI>.instance.waveMarkers[0].gameObject;
		Assert.True(UICamera.Click(gameObject));
		GameRun.RunFrames(1);
		Assert.True(UICamera.Click(gameObject));
		Assert.True(GameRun.RunFramesUntil(() =>
		{
			CloseNewEnemyCard();
			return enemies.Count >= n;
		}, 900), "the enemies never came");
		// Ten frames more pass after the count is reached before the list is handed back.
		RunFrames(10);
		return enemies;
	}

	/// The wave's first enemy (taking no damage), once on the road, and the hero sent beside it until they fight.
	private static EnemyEntity EnemyFightingHero(HeroEntity hero)
	{
		EnemyEntity enemy = CallWaveUntilEnemies(1)[0];
		// With no damage taken, the enemy survives the whole fight.
		enemy.damageReceivedFactor = 0f;
		Assert.True(GameRun.RunFramesUntil(() =>
		{
			CloseNewEnemyCard();
			return enemy.position2D.x > 100f;
		}, 300));
		Vector2 vector = enemy.position2D + new Vector2(50f, 0f);
		// The hero is placed at the point and also sent there, so it starts there and has that
		// point as its destination.
		Place(hero, vector);
		hero.GoToPosition(vector);
		Assert.True(GameRun.RunFramesUntil(() =>
		{
			CloseNewEnemyCard();
			return hero.attackerCharacters.Contains(enemy);
		}, 300), "the trooper never fought the hero");
		return enemy;
	}

	/// <summary>
	/// Hides GameRun.RunFrames so every frame first closes any new-enemy card; calls written as
	/// GameRun.RunFrames do not.
	/// </summary>
	private static void RunFrames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			CloseNewEnemyCard();
			EngineHost.RunFrame();
		}
	}

	private static SkillDM SkillDM(string id)
	{
		return ClientDataModel.current.skillsDM[id];
	}

	private static Skill GiveSkill(InteracterEntity entity, string skillId)
	{
		return DisposableSingleton<SkillFactory>.instance.CreateSkill(entity, SkillDM(skillId));
	}

	private static void Place(CharacterEntity character, Vector2 point)
	{
		character.position2D = point;
	}

	[Fact]
	public void TheHerosSkillFiresFromItsIconAndHitsTheEnemiesAroundIt()
	{
		StartBattle();
		HeroEntity hero = Hero;
		Skill activeSkill = hero.activeSkill;
		Assert.Equal("SK_HERO_BLAST", activeSkill.datamodel.id);
		List<EnemyEntity> list = CallWaveUntilEnemies(1);
		EnemyEntity enemy = list[0];
		float hp = enemy.currentHp;
		HeroIconSelector heroIconSelector = DisposableSingleton<UIManager>.instance.heroIconSelectorUIManager.heroIconSelectorDictionary.Values.Single();
		Assert.True(UICamera.Click(heroIconSelector.gameObject));
		RunFrames(1);
		// The first click only selects the hero; with the bar below full, the second click must
		// not fire the skill.
		Assert.True(heroIconSelector.skillBar < 1f);
		Assert.True(UICamera.Click(heroIconSelector.gameObject));
		RunFrames(45);
		Assert.Equal(hp, enemy.currentHp);
		Assert.Equal(new HeroEntity[1] { hero }, DisposableSingleton<InputManager>.instance.selectedHeroes);
		// With a full bar and the hero on the enemy, the click empties the bar at once, but the
		// blast lands only after 20 frames and within 30 more.
		heroIconSelector.skillBar = 1f;
		Place(hero, enemy.position2D);
		Assert.True(UICamera.Click(heroIconSelector.gameObject));
		Assert.False(heroIconSelector.isSkillBarFull);
		RunFrames(20);
		Assert.Equal(hp, enemy.currentHp);
		Assert.True(GameRun.RunFramesUntil(() => enemy.currentHp < hp || enemy.deadFlag, 30), "the blast never hit");
	}

	[Fact]
	public void SkillsFireOnTheirTriggers()
	{
		StartBattle();
		HeroEntity hero = Hero;
		int timeHits = 0;
		Skill skill = GiveSkill(hero, "SK_TIME_HIT");
		Assert.IsType<TimeBasedTriggerSkillComponent>(skill.trigger);
		EffectSkillComponent effectSkillComponent = skill.effectList[0];
		effectSkillComponent.onExecuted += e =>
		{
			timeHits++;
		};
		// The time trigger fires every 3 s; two extra frames give margin, so each run adds exactly
		// one firing.
		RunFrames((int)(3f / frame) + 2);
		Assert.Equal(1, timeHits);
		RunFrames((int)(3f / frame) + 2);
		Assert.Equal(2, timeHits);
		UnityEngine.Object.Destroy(skill.gameObject);
		int heals = 0;
		Skill skill2 = GiveSkill(hero, "SK_HP_HEAL");
		Assert.IsType<HpBasedTriggerSkillComponent>(skill2.trigger);
		EffectSkillComponent effectSkillComponent2 = skill2.effectList[0];
		effectSkillComponent2.onExecuted += e =>
		{
			heals++;
		};
		// At 60% health the heal stays off and at 40% it fires, adding 100 to 105; a later drop to
		// 30% fires it again.
		float num = hero.maxHp;
		hero.currentHp = num * 0.6f;
		RunFrames(2);
		Assert.Equal(0, heals);
		hero.currentHp = num * 0.4f;
		RunFrames(2);
		Assert.Equal(1, heals);
		Assert.InRange(hero.currentHp, num * 0.4f + 100f, num * 0.4f + 105f);
		hero.currentHp = num * 0.3f;
		RunFrames(2);
		Assert.Equal(2, heals);
		List<EnemyEntity> list = CallWaveUntilEnemies(1);
		EnemyEntity enemyEntity = list[0];
		Skill skill3 = GiveSkill(hero, "SK_ON_HIT_LAST");
		Assert.IsType<OnHitTriggerSkillComponent>(skill3.trigger);
		int hits = 0;
		EffectSkillComponent effectSkillComponent3 = skill3.effectList[0];
		effectSkillComponent3.onExecuted += e =>
		{
			hits++;
		};
		Assert.True(GameRun.RunFramesUntil(() =>
		{
			CloseNewEnemyCard();
			return hits > 0;
		}, 750), "the hero's hit never fired the skill");
		// The hit that fires this skill is expected to kill the enemy.
		Assert.True(enemyEntity.deadFlag);
	}

	private static Status Cast(HeroEntity hero, string name, CharacterEntity target, EnemyEntity near)
	{
		// The hero is moved onto the enemy first so a scope limited to the caster's range reaches
		// it.
		Place(hero, near.position2D);
		Skill skill = GiveSkill(hero, "SK_STATUS_" + name);
		skill.Execute();
		// SingleOrDefault throws if the target already holds two statuses with that id, and gives
		// null if it holds none.
		return target.statusList.SingleOrDefault((Status status) => status.datamodel.id == "ST_" + name);
	}

	[Fact]
	public void StatusesRunForTheirTimeAndEnd()
	{
		StartBattle();
		HeroEntity hero = Hero;
		EnemyEntity enemy = CallWaveUntilEnemies(1)[0];
		float movementSpeed = enemy.movementSpeed;
		Status status = Cast(hero, "SLOWED", enemy, enemy);
		Assert.NotNull(status);
		Assert.IsType<MovementSpeedEffectStatusComponent>(status.effect);
		Assert.Equal(movementSpeed * 0.5f, enemy.movementSpeed, 3);
		Status status2 = Cast(hero, "STUN", enemy, enemy);
		Assert.True(enemy.isFrozen);
		Assert.False(enemy.isAbleToTarget);
		Vector2 position2D = enemy.position2D;
		RunFrames(30);
		Assert.Equal(position2D, enemy.position2D);
		Status status3 = Cast(hero, "INVINCIBLE", hero, enemy);
		Assert.True(hero.isInvincible);
		Assert.False(enemy.isInvincible);
		// Slow and stun are 30 frames older than the invincibility here; the invincibility then
		// has 35 more frames to end.
		RunFrames((int)(2f / frame) + 10);
		// Ended statuses must compare equal to null; the references kept from the casts are
		// checked, not looked up again.
		Assert.True(status == null && status2 == null, "the statuses outlived their time");
		Assert.Empty(enemy.statusList);
		Assert.Equal(movementSpeed, enemy.movementSpeed, 3);
		Assert.False(enemy.isFrozen);
		Assert.True(enemy.isAbleToTarget);
		RunFrames(5);
		Assert.True(enemy.position2D != position2D, "the enemy never walked on");
		RunFrames(30);
		Assert.True(status3 == null);
		Assert.False(hero.isInvincible);
		float currentHp = enemy.currentHp;
		Assert.NotNull(Cast(hero, "DOT", enemy, enemy));
		// Damage over time takes 8 to 12 in its first half second, then must kill within 60
		// frames.
		RunFrames((int)(0.5f / frame));
		Assert.InRange(currentHp - enemy.currentHp, 8f, 12f);
		Assert.True(GameRun.RunFramesUntil(() => enemy.deadFlag, 60), "the damage over time never killed the trooper");
	}

	[Fact]
	public void StatModifierStatusesEndRestoringTheirStat()
	{
		StartBattle();
		HeroEntity hero = Hero;
		EnemyEntity enemy = CallWaveUntilEnemies(1)[0];
		enemy.damageReceivedFactor = 0.01f;
		float attackSpeed = enemy.attackSpeed;
		int attackDamage = hero.attackDamage;
		float detectionRange = hero.detectionRange;
		Assert.NotNull(Cast(hero, "FROZEN", enemy, enemy));
		Assert.True(enemy.isFrozen);
		Assert.NotNull(Cast(hero, "SLOW_ATTACK", enemy, enemy));
		Assert.Equal(attackSpeed * 0.5f, enemy.attackSpeed, 3);
		Assert.NotNull(Cast(hero, "VULNERABLE", enemy, enemy));
		// VULNERABLE doubles the factor, 0.01 to 0.02, and 0.01 must come back when it ends.
		Assert.Equal(0.02f, enemy.damageReceivedFactor, 4);
		Assert.NotNull(Cast(hero, "IGNORE_ENEMIES", enemy, enemy));
		Assert.False(enemy.isAbleToTarget);
		// A hero that dodges everything still takes its own buffs.
		hero.dodgePlusQuantity = 1f;
		Assert.NotNull(Cast(hero, "STRONGER", hero, enemy));
		Assert.Equal(attackDamage * 2, hero.attackDamage);
		Assert.NotNull(Cast(hero, "FARTHER", hero, enemy));
		Assert.Equal(detectionRange + 50f, hero.detectionRange, 3);
		Assert.NotNull(Cast(hero, "UNTARGETABLE", hero, enemy));
		Assert.True(hero.isUntargetable);
		// The enemy stands 25 beyond the hero's base range, inside only while FARTHER adds its 50,
		// so it must drop out of the detector when the status ends.
		Place(enemy, hero.position2D + new Vector2(detectionRange + 25f, 0f));
		RunFrames(2);
		Assert.Contains(enemy, hero.rangeDetector.entitiesInRange);
		RunFrames((int)(3f / frame) + 10);
		Assert.Empty(enemy.statusList);
		Assert.Empty(hero.statusList);
		Assert.False(enemy.isFrozen);
		Assert.Equal(attackSpeed, enemy.attackSpeed, 3);
		Assert.Equal(0.01f, enemy.damageReceivedFactor, 4);
		Assert.True(enemy.isAbleToTarget);
		Assert.Equal(attackDamage, hero.attackDamage);
		Assert.Equal(detectionRange, hero.detectionRange, 3);
		Assert.DoesNotContain(enemy, hero.rangeDetector.entitiesInRange);
		Assert.False(hero.isUntargetable);
	}

	[Fact]
	public void SkillEffectsActOnTheTargetsTheirScopesPick()
	{
		StartBattle();
		HeroEntity hero = Hero;
		hero.currentHp = 50f;
		GiveSkill(hero, "SK_ALLIES_HEAL").Execute();
		Assert.Equal(150f, hero.currentHp, 0);
		HeroIconSelector heroIconSelector = DisposableSingleton<UIManager>.instance.heroIconSelectorUIManager.heroIconSelectorDictionary.Values.Single();
		heroIconSelector.skillBar = 0f;
		GiveSkill(hero, "SK_ENERGY").Execute();
		Assert.Equal(1f / 3f, heroIconSelector.skillBar, 2);
		int spawnsBefore = DisposableSingleton<EntityFactory>.instance.characters.OfType<SpawnEntity>().Count();
		GiveSkill(hero, "SK_TROOPS").Execute();
		Assert.True(GameRun.RunFramesUntil(() => DisposableSingleton<EntityFactory>.instance.characters.OfType<SpawnEntity>().Count() == spawnsBefore + 2, 60), "the troops never came");
		EnemyEntity enemyEntity = CallWaveUntilEnemies(1)[0];
		Place(hero, enemyEntity.position2D);
		float currentHp = enemyEntity.currentHp;
		GiveSkill(hero, "SK_TYPE_ATTACK").Execute();
		// The hit takes a quarter of the enemy's max health.
		Assert.Equal(currentHp - (float)enemyEntity.maxHp * 0.25f, enemyEntity.currentHp, 1);
	}

	[Fact]
	public void RangeScopesHitTheEnemiesInTheCastersRange()
	{
		StartBattle();
		HeroEntity hero = Hero;
		List<EnemyEntity> list = CallWaveUntilEnemies(4);
		// With game time stopped, placed enemies hold still while frames run to update the range
		// detector.
		Singleton<MiniGameRealTime>.instance.timeScale = 0f;
		Vector2 position2D = hero.position2D;
		Place(list[0], position2D + new Vector2(hero.detectionRange * 0.5f, 0f));
		Place(list[1], position2D + new Vector2(0f, hero.detectionRange * 0.25f));
		Place(list[2], position2D);
		Place(list[3], position2D + new Vector2(hero.detectionRange + 200f, 0f));
		RunFrames(2);
		Assert.Equal(3, hero.rangeDetector.entitiesInRange.OfType<EnemyEntity>().Count());
		// Enemy 3 is the weakest overall at 10% but stands 200 beyond the range, so the weakest in
		// range is enemy 2 at 50%.
		float[] array = new float[4] { 0.9f, 0.95f, 0.5f, 0.1f };
		for (int i = 0; i < 4; i++)
		{
			list[i].currentHp = (float)list[i].maxHp * array[i];
		}
		GiveSkill(hero, "SK_WEAKEST_HIT").Execute();
		Assert.True(list[2].currentHp < (float)list[2].maxHp * 0.5f, "the weakest in range was missed");
		int[] array2 = new int[3] { 0, 1, 3 };
		foreach (int num in array2)
		{
			Assert.Equal((float)list[num].maxHp * array[num], list[num].currentHp);
		}
		GiveSkill(hero, "SK_RANGE_HIT").Execute();
		Assert.True(list[0].currentHp < (float)list[0].maxHp * 0.9f && list[1].currentHp < (float)list[1].maxHp * 0.95f, "an enemy in range was missed");
		Assert.Equal((float)list[3].maxHp * 0.1f, list[3].currentHp);
	}

	private static int[] HitBy(Skill skill, SkillParams aim, List<EnemyEntity> enemies)
	{
		// Every enemy goes back to full health at half damage, so any hit shows as health below
		// max. The indices come back in ascending order.
		foreach (EnemyEntity enemy in enemies)
		{
			enemy.damageReceivedFactor = 0.5f;
			enemy.currentHp = enemy.maxHp;
		}
		skill.skillParams = aim;
		skill.Execute();
		return (from i in Enumerable.Range(0, enemies.Count)
			where enemies[i].currentHp < (float)enemies[i].maxHp
			select i).ToArray();
	}

	[Fact]
	public void AimedScopesHitTheEnemiesAroundTheirPoint()
	{
		StartBattle();
		HeroEntity hero = Hero;
		List<EnemyEntity> enemies = CallWaveUntilEnemies(4);
		Singleton<MiniGameRealTime>.instance.timeScale = 0f;
		Vector2 position2D = hero.position2D;
		Vector2[] array = new Vector2[4]
		{
			new Vector2(100f, 0f),
			new Vector2(-100f, 0f),
			new Vector2(0f, 100f),
			new Vector2(150f, 20f)
		};
		for (int i = 0; i < 4; i++)
		{
			Place(enemies[i], position2D + array[i]);
		}
		RunFrames(2);
		// Aimed 50 ahead of the hero, the cone takes the two enemies in front, at (100, 0) and
		// (150, 20), and misses the ones behind and to the side.
		Assert.Equal(new int[2] { 0, 3 }, HitBy(GiveSkill(hero, "SK_CONE_HIT"), new SkillParams(position2D + new Vector2(50f, 0f)), enemies));
		Vector2 vector = position2D + new Vector2(400f, 0f);
		array = new Vector2[4]
		{
			Vector2.zero,
			new Vector2(30f, 0f),
			new Vector2(150f, 0f),
			new Vector2(0f, -40f)
		};
		for (int j = 0; j < 4; j++)
		{
			Place(enemies[j], vector + array[j]);
		}
		RunFrames(2);
		hero.targetCharacter = enemies[0];
		// Splash reach lies between 40 and 150: offsets 0, 30 and (0, -40) are hit, (150, 0) is
		// not.
		Assert.Equal(new int[3] { 0, 1, 3 }, HitBy(GiveSkill(hero, "SK_SPLASH_HIT"), new SkillParams(enemies[0]), enemies));
		// Enemy 2 is about 36 from the point (20 by 30) and enemy 1 about 143 (140 by 30), so only
		// enemy 2 is hit.
		Assert.Equal(new int[1] { 2 }, HitBy(GiveSkill(hero, "SK_TOUCH_POS_HIT"), new SkillParams(vector + new Vector2(170f, 30f)), enemies));
		Skill skill = GiveSkill(hero, "SK_RANDOM_HIT");
		RandomPositionAreaScopeSkillComponent randomPositionAreaScopeSkillComponent = Assert.IsType<RandomPositionAreaScopeSkillComponent>(skill.scope);
		List<Vector2> list = new List<Vector2>();
		for (int k = 0; k < 2; k++)
		{
			int[] actual = HitBy(skill, null, enemies);
			Vector2 center = randomPositionAreaScopeSkillComponent.center;
			list.Add(center);
			// Each cast picks a centre, keeps it on the scope and writes it into the skill's
			// params; everything within 80 of it is hit, and two casts must not pick the same
			// centre.
			Assert.Equal((from index in Enumerable.Range(0, 4)
				where (enemies[index].position2D - center).magnitude <= 80f
				select index).ToArray(), actual);
			Assert.Equal(center, skill.skillParams.GetPosition());
		}
		Assert.NotEqual(list[0], list[1]);
	}

	[Fact]
	public void EffectsMoveTheCasterAndBringFighters()
	{
		StartBattle();
		HeroEntity hero = Hero;
		List<EnemyEntity> enemies = CallWaveUntilEnemies(1);
		EnemyEntity enemy = enemies[0];
		Singleton<MiniGameRealTime>.instance.timeScale = 0f;
		Vector2 position2D = hero.position2D;
		Place(enemy, position2D + new Vector2(200f, 0f));
		RunFrames(2);
		hero.targetCharacter = enemy;
		GiveSkill(hero, "SK_DASH").Execute();
		RunFrames(10);
		Assert.True((hero.position2D - enemy.position2D).magnitude < 1f, "the dash never reached the target");
		Vector2 point = hero.position2D + new Vector2(0f, 150f);
		float y = hero.transform.position.y;
		Place(enemy, point);
		enemy.damageReceivedFactor = 0.5f;
		float hp = enemy.currentHp;
		Skill skill = GiveSkill(hero, "SK_FLY_ATTACK");
		skill.skillParams = new SkillParams(point);
		skill.Execute();
		RunFrames((int)(0.5f / frame));
		// Nothing is hit in the first half second, while the hero rises.
		Assert.Equal(hp, enemy.currentHp);
		Assert.True(hero.transform.position.y > y, "the hero never rose");
		Assert.True(GameRun.RunFramesUntil(() => enemy.currentHp < hp, 30), "the fly attack never hit");
		Assert.True(GameRun.RunFramesUntil(() => (hero.transform.position.GetPosition2D() - point).magnitude < 1f, 40), "the hero never landed on the point");
		// During the flight the transform moves while the map position stays at the take-off
		// point, and it must catch up within 2 frames of landing.
		Assert.True(GameRun.RunFramesUntil(() => (hero.position2D - point).magnitude < 1f, 2), "the hero's map position stayed where it took off");
		Singleton<MiniGameRealTime>.instance.timeScale = 1f;
		int count = DisposableSingleton<EntityFactory>.instance.characters.OfType<EnemyEntity>().Count();
		// The skill is given to the enemy but not executed; its two enemies are expected only
		// after the hit that follows.
		GiveSkill(enemy, "SK_ENEMIES");
		enemy.damageReceivedFactor = 0.75f;
		enemy.currentHp = enemy.maxHp;
		Skill skill2 = GiveSkill(hero, "SK_TOUCH_POS_HIT");
		skill2.skillParams = new SkillParams(enemy.position2D);
		skill2.Execute();
		Assert.Equal(10f, enemy.currentHp, 1);
		Assert.True(GameRun.RunFramesUntil(() => DisposableSingleton<EntityFactory>.instance.characters.OfType<EnemyEntity>().Count() == count + 2, 60), "the enemies never came");
		List<EnemyEntity> collection = (from e in DisposableSingleton<EntityFactory>.instance.characters.OfType<EnemyEntity>()
			where e != enemy && !enemies.Contains(e)
			select e).ToList();
		Assert.All(collection, (EnemyEntity e) =>
		{
			Assert.InRange((e.position2D - enemy.position2D).magnitude, 0f, 40f);
		});
		GiveSkill(hero, "SK_DRONES").Execute();
		Assert.True(GameRun.RunFramesUntil(() => DisposableSingleton<EntityFactory>.instance.characters.OfType<DroneEntity>().Count() == 2, 30), "the drones never came");
		// The two drones are gone 11 s later.
		RunFrames((int)(11f / frame));
		Assert.Empty(DisposableSingleton<EntityFactory>.instance.characters.OfType<DroneEntity>());
	}

	[Fact]
	public void TheOnBattleSkillFiresWhileTheHeroFights()
	{
		StartBattle();
		HeroEntity hero = Hero;
		Skill skill = GiveSkill(hero, "SK_ON_BATTLE_HIT");
		Assert.IsType<OnBattleTriggerSkillComponent>(skill.trigger);
		List<float> fired = new List<float>();
		EffectSkillComponent effectSkillComponent = skill.effectList[0];
		effectSkillComponent.onExecuted += e =>
		{
			float time2 = Singleton<MiniGameRealTime>.instance.time;
			// The effect may run several times in one moment, so firings are counted by distinct
			// game time.
			if (!fired.Contains(time2))
			{
				fired.Add(time2);
			}
		};
		RunFrames((int)(3f / frame));
		Assert.Empty(fired);
		EnemyEntity enemy = EnemyFightingHero(hero);
		float time = Singleton<MiniGameRealTime>.instance.time;
		RunFrames((int)(20f / frame));
		Assert.Contains((CharacterEntity)enemy, (IEnumerable<CharacterEntity>)hero.attackerCharacters);
		Assert.Equal(2, fired.Count);
		// Within 20 s of fighting there are exactly two firings, the first 2 to 2.2 s into the
		// fight and the second 5 to 5.2 s after it.
		Assert.InRange(fired[0] - time, 2f, 2.2f);
		Assert.InRange(fired[1] - fired[0], 5f, 5.2f);
	}

	[Fact]
	public void ADoubleTapSkillCastsWhereThePathIsTouched()
	{
		StartBattle();
		HeroEntity hero = Hero;
		EnemyEntity enemy = CallWaveUntilEnemies(1)[0];
		Assert.True(GameRun.RunFramesUntil(() =>
		{
			CloseNewEnemyCard();
			return enemy.position2D.x > 100f;
		}, 300));
		Singleton<MiniGameRealTime>.instance.timeScale = 0f;
		enemy.damageReceivedFactor = 0.5f;
		float currentHp = enemy.currentHp;
		bool ended = false;
		bool cancelled = false;
		Skill skill = GiveSkill(hero, "SK_TOUCH_HIT");
		Assert.IsType<DoubleTapApplyMethodComponent>(skill.applyMethod);
		skill.applyMethod.OnEnd += () =>
		{
			ended = true;
		};
		skill.applyMethod.OnCancel += () =>
		{
			cancelled = true;
		};
		DisposableSingleton<InputManager>.instance.isFiringSkill = true;
		skill.applyMethod.OnStart();
		RunFrames(5);
		Assert.Equal(currentHp, enemy.currentHp);
		// A tap 400 above the enemy cancels the skill: no damage, firing is cleared, and a ground
		// cross shows and then fades.
		TapMap(new Vector2(enemy.position2D.x, enemy.position2D.y + 400f));
		Assert.True(cancelled && !ended);
		Assert.Equal(currentHp, enemy.currentHp);
		Assert.False(DisposableSingleton<InputManager>.instance.isFiringSkill);
		GameObject cross = null;
		Assert.True(GameRun.RunFramesUntil(() => (cross = GameObject.Find("GroundCross(Clone)")) != null, 5), "no cross showed where the skill can't go");
		Assert.True(GameRun.RunFramesUntil(() => !cross.activeSelf, 60), "the cross never faded out");
		// The second skill sets the same flags; ended is still false from the first.
		cancelled = false;
		skill = GiveSkill(hero, "SK_TOUCH_HIT");
		skill.applyMethod.OnEnd += () =>
		{
			ended = true;
		};
		skill.applyMethod.OnCancel += () =>
		{
			cancelled = true;
		};
		DisposableSingleton<InputManager>.instance.isFiringSkill = true;
		skill.applyMethod.OnStart();
		TapMap(enemy.position2D + new Vector2(30f, 0f));
		AreaScopeVisualizer visualizer = UnityEngine.Object.FindObjectOfType<AreaScopeVisualizer>();
		Assert.NotNull(visualizer);
		Assert.Equal(160f, visualizer.GetComponentInChildren<RangeDetectorPrefabComponent>().transform.localScale.x, 1);
		Assert.True(ended && !cancelled);
		// The tap lands 30 beyond the enemy; at half damage the hit takes 20, and the tapped point
		// is kept as the skill's position.
		Assert.Equal(currentHp - 20f, enemy.currentHp, 1);
		Assert.Equal(enemy.position2D.x + 30f, skill.skillParams.GetPosition().x, 0);
	}

	[Fact]
	public void DeathStatusesActWhenTheirBearerDies()
	{
		StartBattle();
		HeroEntity hero = Hero;
		List<EnemyEntity> list = CallWaveUntilEnemies(3);
		Singleton<MiniGameRealTime>.instance.timeScale = 0f;
		EnemyEntity enemyEntity = list[0];
		EnemyEntity enemyEntity2 = list[1];
		EnemyEntity marked = list[2];
		Vector2 vector = hero.position2D + new Vector2(0f, 300f);
		Place(enemyEntity, vector);
		Place(enemyEntity2, vector + new Vector2(90f, 0f));
		Place(marked, vector + new Vector2(-300f, 0f));
		RunFrames(2);
		Assert.IsType<ExplosiveDeathEffectStatusComponent>(DisposableSingleton<StatusFactory>.instance.AddStatus(enemyEntity, "ST_EXPLOSIVE", hero).effect);
		enemyEntity2.damageReceivedFactor = 0.5f;
		enemyEntity2.currentHp = enemyEntity2.maxHp;
		Skill skill = GiveSkill(hero, "SK_TOUCH_POS_HIT");
		skill.skillParams = new SkillParams(vector - new Vector2(10f, 0f));
		skill.Execute();
		Assert.True(enemyEntity.deadFlag);
		// The neighbour stands 90 from the exploding enemy at half damage, and it must lose
		// exactly 15.
		Assert.Equal((float)enemyEntity2.maxHp - 15f, enemyEntity2.currentHp, 1);
		int coinDrop = enemyEntity2.coinDrop;
		Assert.NotNull(DisposableSingleton<StatusFactory>.instance.AddStatus(enemyEntity2, "ST_COINS", hero));
		Assert.Equal(coinDrop * 2, enemyEntity2.coinDrop);
		// With damage turned off only the mark can kill; it must not have done so by 2.5 s, but
		// must within 30 frames after.
		marked.damageReceivedFactor = 0f;
		Assert.IsType<DeathMarkCountdownEffectStatusComponent>(DisposableSingleton<StatusFactory>.instance.AddStatus(marked, "ST_DEATH_MARK", hero).effect);
		Singleton<MiniGameRealTime>.instance.timeScale = 1f;
		RunFrames((int)(2.5f / frame));
		Assert.False(marked.deadFlag);
		Assert.True(GameRun.RunFramesUntil(() => marked.deadFlag, 30), "the death mark never killed its bearer");
		RunFrames((int)(1f / frame));
		// A second after the mark, the coin status has run out and the drop is back to its old
		// value.
		Assert.Equal(coinDrop, enemyEntity2.coinDrop);
	}

	[Fact]
	public void StanceAndAuraStatusesChangeHowFightersFight()
	{
		StartBattle();
		HeroEntity hero = Hero;
		List<EnemyEntity> list = CallWaveUntilEnemies(3);
		Assert.IsType<StanceChangeEffectStatusComponent>(DisposableSingleton<StatusFactory>.instance.AddStatus(hero, "ST_STANCE", hero).effect);
		Assert.True(hero.usingSpecialAttackAction);
		Singleton<MiniGameRealTime>.instance.timeScale = 0f;
		EnemyEntity enemyEntity = list[0];
		EnemyEntity enemyEntity2 = list[1];
		EnemyEntity enemyEntity3 = list[2];
		Vector2 vector = hero.position2D + new Vector2(0f, 300f);
		Place(enemyEntity, vector);
		Place(enemyEntity2, vector + new Vector2(50f, 0f));
		Place(enemyEntity3, vector + new Vector2(400f, 0f));
		RunFrames(2);
		// The baseline is read from the enemy out of range and is taken to hold for all three.
		int attackDamage = enemyEntity3.attackDamage;
		Assert.IsType<ApplyStatusToAlliesInRangeEffectStatusComponent>(DisposableSingleton<StatusFactory>.instance.AddStatus(enemyEntity, "ST_AURA").effect);
		RunFrames(2);
		// The aura doubles allies standing 50 away but not its bearer or the ally 400 away; moving
		// the allies shows it follows whoever is in range within 3 frames.
		Assert.Equal(attackDamage * 2, enemyEntity2.attackDamage);
		Assert.Equal(attackDamage, enemyEntity.attackDamage);
		Assert.Equal(attackDamage, enemyEntity3.attackDamage);
		Place(enemyEntity3, vector + new Vector2(0f, 60f));
		Place(enemyEntity2, vector + new Vector2(400f, 0f));
		RunFrames(3);
		Assert.Equal(attackDamage * 2, enemyEntity3.attackDamage);
		Assert.Equal(attackDamage, enemyEntity2.attackDamage);
		Singleton<MiniGameRealTime>.instance.timeScale = 1f;
		RunFrames((int)(3f / frame) + 10);
		Assert.False(hero.usingSpecialAttackAction);
		Assert.Empty(enemyEntity.statusList);
		Assert.Equal(attackDamage, enemyEntity3.attackDamage);
	}

	[Fact]
	public void AStatusZoneOnTheMapSlowsTheEnemiesInIt()
	{
		StartBattle();
		EnemyEntity enemyEntity = CallWaveUntilEnemies(1)[0];
		Singleton<MiniGameRealTime>.instance.timeScale = 0f;
		float movementSpeed = enemyEntity.movementSpeed;
		Vector2 vector = enemyEntity.position2D + new Vector2(200f, 0f);
		GameObject gameObject = new GameObject("SlowZone");
		gameObject.SetActive(value: false);
		gameObject.transform.position = vector.GetEntityPosition3D();
		SphereCollider sphereCollider = gameObject.AddComponent<SphereCollider>();
		sphereCollider.isTrigger = true;
		sphereCollider.radius = 60f;
		// Components added while the object is inactive get no Awake or OnEnable, so the zone
		// starts only once every field below is set. Unity sends trigger messages only when a
		// rigidbody is involved; a kinematic one lets the zone stay put.
		gameObject.AddComponent<Rigidbody>().isKinematic = true;
		StatusOnMapActivator statusOnMapActivator = gameObject.AddComponent<StatusOnMapActivator>();
		statusOnMapActivator.casterTeam = Entity.TEAM.PLAYER;
		statusOnMapActivator.statusIds = new List<string> { "ST_SLOWED" };
		statusOnMapActivator.useSingleCollider = true;
		statusOnMapActivator.statusStartListeners = new List<SimpleColliderListener> { gameObject.AddComponent<SimpleColliderListener>() };
		gameObject.SetActive(value: true);
		RunFrames(2);
		Assert.Empty(enemyEntity.statusList);
		// The zone's radius is 60, so 20 from its centre is inside and 200 is outside.
		Place(enemyEntity, vector + new Vector2(20f, 0f));
		RunFrames(2);
		Assert.Equal("ST_SLOWED", Assert.Single(enemyEntity.statusList).datamodel.id);
		Assert.Equal(movementSpeed * 0.5f, enemyEntity.movementSpeed, 3);
		Place(enemyEntity, vector + new Vector2(200f, 0f));
		RunFrames(2);
		Assert.Empty(enemyEntity.statusList);
		Assert.Equal(movementSpeed, enemyEntity.movementSpeed, 3);
	}

	[Fact]
	public void TheHerosSkillCutsInWhileTheHeroFights()
	{
		StartBattle();
		HeroEntity hero = Hero;
		EnemyEntity enemy = EnemyFightingHero(hero);
		int fired = 0;
		EffectSkillComponent effectSkillComponent = hero.activeSkill.effectList[0];
		effectSkillComponent.onExecuted += e =>
		{
			fired++;
		};
		HeroIconSelector heroIconSelector = DisposableSingleton<UIManager>.instance.heroIconSelectorUIManager.heroIconSelectorDictionary.Values.Single();
		// Tapped at each moment of the hero's attacks, the skill's animation (1 s) cuts in and hits.
		for (int wait = 0; wait < 10; wait++)
		{
			RunFrames(wait);
			if (DisposableSingleton<InputManager>.instance.selectedHeroes.Count == 0)
			{
				Assert.True(UICamera.Click(heroIconSelector.gameObject));
				RunFrames(1);
			}
			fired = 0;
			heroIconSelector.skillBar = 1f;
			Assert.True(UICamera.Click(heroIconSelector.gameObject));
			Assert.False(heroIconSelector.isSkillBarFull);
			Assert.True(GameRun.RunFramesUntil(() =>
			{
				CloseNewEnemyCard();
				return fired > 0;
			}, 45), "the skill waited on the fight");
		}
		Assert.Contains((CharacterEntity)enemy, (IEnumerable<CharacterEntity>)hero.attackerCharacters);
	}
}
