using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// Skills and statuses in the battle of the first mission: the hero's skill fired from its icon,
/// the data model's skills of each trigger, scope and effect put on the battle's hero or a tower as
/// the skill factory does, and the statuses they leave, run for their time and end.
public class SkillTests : IDisposable
{
	static readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-skill-tests");
	const string MissionId = "C01W01M01";
	static readonly float frame = EngineHost.frameStep;
	readonly int port = GameRun.FreePort();
	GameServer.Server server;

	public SkillTests()
	{
		GameRun.ClearEngine();
		GameRun.UseDataFolder(dataPath, port);
	}

	public void Dispose()
	{
		if (server != null)
		{
			server.Dispose();
		}
		GameRun.ClearEngine();
	}

	/// Boots a light-side player past the tutorial with its first hero, begins the mission on the
	/// server and opens the mission scene as the pre-battle screen does, until the first wave waits.
	void StartBattle()
	{
		server = GameServer.Server.Start(port, true);
		server.Account.ChangeForceSide(new UserChangeForceSideRequest { forceSide = ForceSide.LIGHT_SIDE });
		SceneTable.Install();
		EngineHost.LoadScene(SceneRegistry.SplashScene.ToString());
		Assert.True(GameRun.RunFramesUntil(() => EngineHost.currentScene == SceneRegistry.SideSelectionScene.ToString() && !SceneTransitionManager.isInTransition), "the boot never reached side selection");
		UserProfile profile = GameRun.Profile;
		bool begun = false;
		Singleton<SessionManager>.instance.BeginMission(MissionId, profile.currentDeck.Keys.ToList(), 1, new List<string>(), response => begun = true);
		Assert.True(GameRun.RunFramesUntil(() => begun), "the server never began the mission");
		SceneTransitionManager.PushToScene(SceneRegistry.SwtdGame, new MiniGameSceneController.Model
		{
			missionId = MissionId,
			difficulty = 1,
			towerLevel = 1,
			selectedPassiveItems = new List<string>(),
			missionUid = profile.basicUserData._id + MissionId,
		});
		Assert.True(GameRun.RunFramesUntil(() => WaveMarkerUI.instance != null && WaveMarkerUI.instance.waveMarkers.Count > 0 && !SceneTransitionManager.isInTransition, 900), "the battle never started");
	}

	static HeroEntity Hero
	{
		get { return EntityFactory.instance.heroes.Single(); }
	}

	/// Calls the first wave and runs frames until n enemies walk the map (new enemies' cards closed).
	static List<EnemyEntity> CallWaveUntilEnemies(int n)
	{
		List<EnemyEntity> enemies = new List<EnemyEntity>();
		EntityFactory.instance.OnEnemySpawned += enemy => enemies.Add(enemy);
		GameObject marker = WaveMarkerUI.instance.waveMarkers[0].gameObject;
		Assert.True(UICamera.Click(marker));
		GameRun.RunFrames(1);
		Assert.True(UICamera.Click(marker));
		Assert.True(GameRun.RunFramesUntil(() =>
		{
			CloseNewEnemyCard();
			return enemies.Count >= n;
		}, 30 * 30), "the enemies never came");
		RunFrames(10);
		return enemies;
	}

	/// Closes the card the battle shows (paused) for an enemy the player meets for the first time.
	static void CloseNewEnemyCard()
	{
		GameObject close = GameObject.Find("NewEnemyPopUpScene/leftButton");
		if (close != null)
		{
			UICamera.Click(close);
		}
	}

	/// Runs frames, closing the new enemies' cards.
	static void RunFrames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			CloseNewEnemyCard();
			EngineHost.RunFrame();
		}
	}

	static SkillDM SkillDM(string id)
	{
		return ClientDataModel.current.skillsDM[id];
	}

	/// The skill of the data model on the entity, as the skill factory gives a tower its skill.
	static Skill GiveSkill(InteracterEntity entity, string skillId)
	{
		return SkillFactory.instance.CreateSkill(entity, SkillDM(skillId));
	}

	/// Puts a character at a map point (an enemy keeps walking its path from where it was).
	static void Place(CharacterEntity character, Vector2 point)
	{
		character.position2D = point;
	}

	/// The hero's skill fires from its icon: a tap selects the hero, a second tap with the skill bar
	/// full uses it; the blast (2.5 times the hero's attack) hits the enemies around the hero.
	[Fact]
	public void TheHerosSkillFiresFromItsIconAndHitsTheEnemiesAroundIt()
	{
		StartBattle();
		HeroEntity hero = Hero;
		Skill skill = hero.activeSkill;
		Assert.Equal("SK_HERO_BLAST", skill.datamodel.id);
		List<EnemyEntity> enemies = CallWaveUntilEnemies(1);
		EnemyEntity enemy = enemies[0];
		float hp = enemy.currentHp;
		HeroIconSelector icon = UIManager.instance.heroIconSelectorUIManager.heroIconSelectorDictionary.Values.Single();

		// With the bar not full, the second tap does nothing.
		Assert.True(UICamera.Click(icon.gameObject));
		RunFrames(1);
		Assert.True(icon.skillBar < 1f);
		Assert.True(UICamera.Click(icon.gameObject));
		RunFrames(45);
		Assert.Equal(hp, enemy.currentHp);

		// Still selected, the next tap with the bar full uses the skill.
		Assert.Equal(new[] { hero }, InputManager.instance.selectedHeroes);
		icon.skillBar = 1f;
		Place(hero, enemy.position2D);
		Assert.True(UICamera.Click(icon.gameObject));
		Assert.False(icon.isSkillBarFull);
		// The skill's animation (1 s) plays, then the blast.
		RunFrames(20);
		Assert.Equal(hp, enemy.currentHp);
		Assert.True(GameRun.RunFramesUntil(() => enemy.currentHp < hp || enemy.deadFlag, 30), "the blast never hit");
	}

	/// A skill of each trigger other than the manual one, put on the battle's hero or a tower:
	/// time (every 3 s), hit points (once under half, again only after it rose above), on hit
	/// (each of the hero's attacks), on battle (the hero fought for 2 s).
	[Fact]
	public void SkillsFireOnTheirTriggers()
	{
		StartBattle();
		HeroEntity hero = Hero;
		int timeHits = 0;
		Skill timed = GiveSkill(hero, "SK_TIME_HIT");
		Assert.IsType<TimeBasedTriggerSkillComponent>(timed.trigger);
		timed.effectList[0].onExecuted += e => timeHits++;
		RunFrames((int)(3f / frame) + 2);
		Assert.Equal(1, timeHits);
		RunFrames((int)(3f / frame) + 2);
		Assert.Equal(2, timeHits);
		UnityEngine.Object.Destroy(timed.gameObject);

		int heals = 0;
		Skill hpSkill = GiveSkill(hero, "SK_HP_HEAL");
		Assert.IsType<HpBasedTriggerSkillComponent>(hpSkill.trigger);
		hpSkill.effectList[0].onExecuted += e => heals++;
		float max = hero.maxHp;
		// (the hero also heals slowly by itself)
		hero.currentHp = max * 0.6f;
		RunFrames(2);
		Assert.Equal(0, heals);
		hero.currentHp = max * 0.4f;
		RunFrames(2);
		Assert.Equal(1, heals);
		Assert.InRange(hero.currentHp, max * 0.4f + 100f, max * 0.4f + 105f);
		// The heal took it back over half: it fires again the next time it falls under.
		hero.currentHp = max * 0.3f;
		RunFrames(2);
		Assert.Equal(2, heals);

		List<EnemyEntity> enemies = CallWaveUntilEnemies(1);
		EnemyEntity enemy = enemies[0];
		Skill onHit = GiveSkill(hero, "SK_ON_HIT_LAST");
		Assert.IsType<OnHitTriggerSkillComponent>(onHit.trigger);
		int hits = 0;
		onHit.effectList[0].onExecuted += e => hits++;
		// The trooper walks by the hero, which shoots it: the shot and the skill's hit (40) on the
		// hero's target kill it (40 hit points).
		Assert.True(GameRun.RunFramesUntil(() => { CloseNewEnemyCard(); return hits > 0; }, 30 * 25), "the hero's hit never fired the skill");
		Assert.True(enemy.deadFlag);
	}

	/// Casts a status skill of the data model from the hero standing on the enemy.
	static Status Cast(HeroEntity hero, string name, CharacterEntity target, EnemyEntity near)
	{
		Place(hero, near.position2D);
		Skill skill = GiveSkill(hero, "SK_STATUS_" + name);
		skill.Execute();
		return target.statusList.SingleOrDefault(status => status.datamodel.id == "ST_" + name);
	}

	/// Statuses put on by skills run their 3 s and end, undoing what they did: slowed (half
	/// speed), stunned (frozen, targets nothing), invincible, damage over time (60 over 3 s).
	[Fact]
	public void StatusesRunForTheirTimeAndEnd()
	{
		StartBattle();
		HeroEntity hero = Hero;
		EnemyEntity enemy = CallWaveUntilEnemies(1)[0];
		float speed = enemy.movementSpeed;

		Status slowed = Cast(hero, "SLOWED", enemy, enemy);
		Assert.NotNull(slowed);
		Assert.IsType<MovementSpeedEffectStatusComponent>(slowed.effect);
		Assert.Equal(speed * 0.5f, enemy.movementSpeed, 3);
		Status stun = Cast(hero, "STUN", enemy, enemy);
		Assert.True(enemy.isFrozen);
		Assert.False(enemy.isAbleToTarget);
		Vector2 at = enemy.position2D;
		RunFrames(30);
		Assert.Equal(at, enemy.position2D);
		// Invincible is for the caster's own side: the hero, not the enemy beside it.
		Status invincible = Cast(hero, "INVINCIBLE", hero, enemy);
		Assert.True(hero.isInvincible);
		Assert.False(enemy.isInvincible);
		RunFrames((int)(2f / frame) + 10);
		Assert.True(slowed == null && stun == null, "the statuses outlived their time");
		Assert.Empty(enemy.statusList);
		Assert.Equal(speed, enemy.movementSpeed, 3);
		Assert.False(enemy.isFrozen);
		Assert.True(enemy.isAbleToTarget);
		RunFrames(5);
		Assert.True(enemy.position2D != at, "the enemy never walked on");
		RunFrames(30);
		Assert.True(invincible == null);
		Assert.False(hero.isInvincible);

		// Damage over time: a third of it each second.
		float hp = enemy.currentHp;
		Assert.NotNull(Cast(hero, "DOT", enemy, enemy));
		RunFrames((int)(0.5f / frame));
		Assert.InRange(hp - enemy.currentHp, 8f, 12f);
		Assert.True(GameRun.RunFramesUntil(() => enemy.deadFlag, 60), "the damage over time never killed the trooper");
	}

	/// Effects and scopes of skills cast by the hero: a heal of its whole side (global scope), the
	/// heroes' skill energy, a typed attack (a quarter of the enemy's hit points) on the enemies
	/// around, troops where the hero stands (self scope).
	[Fact]
	public void SkillEffectsActOnTheTargetsTheirScopesPick()
	{
		StartBattle();
		HeroEntity hero = Hero;
		hero.currentHp = 50f;
		GiveSkill(hero, "SK_ALLIES_HEAL").Execute();
		Assert.Equal(150f, hero.currentHp, 0);

		HeroIconSelector icon = UIManager.instance.heroIconSelectorUIManager.heroIconSelectorDictionary.Values.Single();
		icon.skillBar = 0f;
		GiveSkill(hero, "SK_ENERGY").Execute();
		// 5 s of the hero's 15 s cooldown.
		Assert.Equal(1f / 3f, icon.skillBar, 2);

		int spawnsBefore = EntityFactory.instance.characters.OfType<SpawnEntity>().Count();
		GiveSkill(hero, "SK_TROOPS").Execute();
		Assert.True(GameRun.RunFramesUntil(() => EntityFactory.instance.characters.OfType<SpawnEntity>().Count() == spawnsBefore + 2, 60), "the troops never came");

		EnemyEntity enemy = CallWaveUntilEnemies(1)[0];
		Place(hero, enemy.position2D);
		float hp = enemy.currentHp;
		GiveSkill(hero, "SK_TYPE_ATTACK").Execute();
		Assert.Equal(hp - enemy.maxHp * 0.25f, enemy.currentHp, 1);
	}

	/// The weakest scope hits only the enemy in the caster's range with the lowest share of its hit
	/// points; the range scope hits every enemy the caster's range holds and none beyond it.
	[Fact]
	public void RangeScopesHitTheEnemiesInTheCastersRange()
	{
		StartBattle();
		HeroEntity hero = Hero;
		List<EnemyEntity> enemies = CallWaveUntilEnemies(4);
		// The battle's clock stopped, so the enemies stay where they are put.
		Singleton<MiniGameRealTime>.instance.timeScale = 0f;
		Vector2 at = hero.position2D;
		Place(enemies[0], at + new Vector2(hero.detectionRange * 0.5f, 0f));
		Place(enemies[1], at + new Vector2(0f, hero.detectionRange * 0.25f));
		Place(enemies[2], at);
		Place(enemies[3], at + new Vector2(hero.detectionRange + 200f, 0f));
		RunFrames(2);
		Assert.Equal(3, hero.rangeDetector.entitiesInRange.OfType<EnemyEntity>().Count());
		// The enemy beyond the range is the weakest of all.
		float[] shares = { 0.9f, 0.95f, 0.5f, 0.1f };
		for (int i = 0; i < 4; i++)
		{
			enemies[i].currentHp = enemies[i].maxHp * shares[i];
		}
		GiveSkill(hero, "SK_WEAKEST_HIT").Execute();
		Assert.True(enemies[2].currentHp < enemies[2].maxHp * 0.5f, "the weakest in range was missed");
		foreach (int i in new[] { 0, 1, 3 })
		{
			Assert.Equal(enemies[i].maxHp * shares[i], enemies[i].currentHp);
		}

		GiveSkill(hero, "SK_RANGE_HIT").Execute();
		Assert.True(enemies[0].currentHp < enemies[0].maxHp * 0.9f && enemies[1].currentHp < enemies[1].maxHp * 0.95f, "an enemy in range was missed");
		Assert.Equal(enemies[3].maxHp * 0.1f, enemies[3].currentHp);
	}
}
