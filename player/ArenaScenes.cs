using UnityEngine;
using static SceneParts;

/// <summary>
/// What the arena's scenes hold besides the controller's own references, added to a scene's root as
/// it loads: the arena board's buttons (the boosters, and the play button that holds the ticket
/// cost); the boost popup's scale of booster amounts; the path the tickets fly along when a battle
/// costs them; the mission scene's arena parts (its interface: hero icons, select-all and
/// upgrade-champions buttons, frenzy bar, event points, waves; the timer's text, the mortar's mark,
/// and the crowd of each bracket, before the battle and in it); the arena's daily ranking screen
/// (its labels, the past days' bullets, and the friends', top and top-100 rankings, each shown by its
/// switch, with their rows: prefabs under the scene's inactive "prefabs" object).
/// </summary>
public static class ArenaScenes
{
	/// <summary>Adds what the scene's file holds; scenes of other areas get nothing.</summary>
	public static void AddContents(SceneRegistry scene, GameObject root, MonoBehaviour controller)
	{
		switch (scene)
		{
			case SceneRegistry.PreBattleArenaBoardScene:
				PrebattleArenaBoardController board = (PrebattleArenaBoardController)controller;
				Wire(board.epBoosterButton, board, "OnEPBoostTap");
				Wire(board.epBoosterReadyButton, board, "OnEPBoostTap");
				GameObject play = Child(root, "playButton");
				board.ticketButtonLabel.transform.parent = play.transform;
				Wire(play, board, "NextScene");
				board.tierLabel.text = "League {0}";
				board.ticketButtonLabel.text = "Play ({0} tickets)";
				break;
			case SceneRegistry.EpBoostPopUpScene:
				// One number per boost amount of the data model (the code writes them), the slider over them
				// (its bar 100 pixels wide).
				EpBoostPopUpController boost = (EpBoostPopUpController)controller;
				for (int i = 0; i < ClientDataModel.current.eventPointsBoostDM.Count; i++)
				{
					Child(boost.sliderNumbersContainer, "number" + i).AddComponent<UILabel>();
				}
				boost.slider.value = 0f;
				boost.slider.onChange.Add(new EventDelegate(boost, "OnSliderValueChange"));
				boost.slider.gameObject.AddComponent<BoxCollider>();
				boost.slider.foregroundWidget = Child(boost.slider.gameObject, "foreground").AddComponent<UISprite>();
				boost.myEpBoostLabel.text = "Boosters";
				break;
			case SceneRegistry.PreBattleThirdScene:
				// The tickets spent fly from the ticket counter to the start button.
				PathAnimationController tickets = ((PreBattleThirdController)controller).eventCurrencySpentAnimation;
				if (tickets.path == null || tickets.path.Length == 0)
				{
					tickets.path = new[] { Child(tickets.gameObject, "from").transform, Child(tickets.gameObject, "to").transform };
					tickets.path[1].localPosition = new Vector3(0f, -300f, 0f);
				}
				break;
			case SceneRegistry.BattleScene:
			case SceneRegistry.MiniGameScene:
			case SceneRegistry.SwtdGame:
				ArenaBattle(root);
				break;
			case SceneRegistry.ArenaDailyLeaderboardScene:
				DailyLeaderboard(root, (ArenaDailyLeaderboardController)controller);
				break;
		}
	}

	/// <summary>
	/// The mission scene's arena parts: shown by the interface only in an arena battle.
	/// </summary>
	private static void ArenaBattle(GameObject root)
	{
		UIManager ui = root.GetComponentInChildren<UIManager>(true);
		if (ui == null)
		{
			return;
		}
		UIArenaEventStuff stuff = ui.arenaEventStuff;
		GameObject panel = Child(ui.gameObject, "Arena");
		stuff.mainContainer = panel;
		stuff.wavesContainer = Child(panel, "Waves");
		stuff.wavesLabel = Child(stuff.wavesContainer, "label").AddComponent<UILabel>();
		stuff.wavesLabel.text = "Wave {0}/{1}";
		stuff.heroIconSelectorUIManager = Add<HeroIconSelectorUIManager>(Child(panel, "HeroIcons"));
		stuff.heroIconSelectorUIManager.heroIconSelectorPrefab = (GameObject)Resources.LoadAsync<GameObject>("Battle/HeroIcon").asset;
		GameObject selectAll = Child(panel, "SelectAllHeroesButton");
		stuff.selectAllHeroesButton = Add<SelectAllHeroesButtonBehaviour>(selectAll);
		Wire(selectAll, stuff.selectAllHeroesButton, "OnSelectAllHeroes");
		GameObject upgrade = Child(panel, "UpgradeChampionsButton");
		stuff.arenaUpgradeChampionButton = Add<ArenaUpgradeChampionsButtonBehaviour>(upgrade);
		Wire(upgrade, stuff.arenaUpgradeChampionButton, "OnTap");
		// The panel's bar replaces the interface's blank one, which would end a frenzy at once (no duration).
		Object.Destroy(stuff.frenzyBarController.gameObject);
		stuff.frenzyBarController = Add<FrenzyBarController>(Child(panel, "FrenzyBar"));
		Wire(stuff.frenzyBarController.frenzyButton.gameObject, stuff.frenzyBarController, "OnTap");
		stuff.frenzyBarController.frenzyFullXPosition = 200f;
		// The battle's manager counts the kills into the same bar.
		MiniGameManager manager = GameObject.Find("Game").GetComponentInChildren<MiniGameManager>(true);
		Object.Destroy(manager.frenzyBar.gameObject);
		manager.frenzyBar = stuff.frenzyBarController;
		stuff.eventPointsContainer = Child(panel, "EventPoints");
		stuff.eventPointsLabels = new[] { Child(stuff.eventPointsContainer, "label").AddComponent<UILabel>() };

		// The clock's text (minutes:seconds) shows in its container; the mortar's mark is a prefab.
		Transform arena = GameObject.Find("Game").transform.Find("Arena");
		EventArenaTimerController timer = arena.GetComponent<EventArenaTimerController>();
		timer.timeLeftIndicator.text = "{0}:{1}";
		timer.timeLeftIndicator.transform.parent = timer.timerContainer.transform;
		EventArenaMortarController mortar = arena.GetComponent<EventArenaMortarController>();
		Object.Destroy(mortar.mortarMarkPrefab);
		mortar.mortarMarkPrefab = (GameObject)Resources.LoadAsync<GameObject>("Battle/MortarMark").asset;

		// The crowd: two cheering fans of each bracket's crowd, before the battle and in it; it cheers
		// in the arena's battles only.
		MiniGameSceneController.Model battle = SceneTransitionManager.CurrentSceneDM as MiniGameSceneController.Model;
		if (battle == null || battle.arenaDm == null)
		{
			return;
		}
		EventArenaCrowdController crowd = Child(arena.gameObject, "Crowd").AddComponent<EventArenaCrowdController>();
		Bracket[] brackets = { Bracket.BRONZE, Bracket.SILVER, Bracket.GOLD };
		crowd.introTiersConfig = new EventArenaCrowdController.TierDefinition[brackets.Length];
		crowd.inGameTiersConfig = new EventArenaCrowdController.TierDefinition[brackets.Length];
		for (int i = 0; i < brackets.Length; i++)
		{
			crowd.introTiersConfig[i] = new EventArenaCrowdController.TierDefinition { bracket = brackets[i], container = Fans(crowd.gameObject, "Intro" + brackets[i]) };
			crowd.inGameTiersConfig[i] = new EventArenaCrowdController.TierDefinition { bracket = brackets[i], container = Fans(crowd.gameObject, "InGame" + brackets[i]) };
		}
	}

	private static void DailyLeaderboard(GameObject root, ArenaDailyLeaderboardController daily)
	{
		Label(daily.dayTimer);
		daily.titleLabel.text = "Day {0} rankings";
		daily.dayLabel.text = "Day {0}";
		daily.tierLabel.text = "League {0}";
		daily.pastDayLabel.transform.parent = daily.pastDaysContainer.transform;
		daily.pastDayLabel.text = "Day {0}";
		Prefab<EventLeaderboardSwitch>(root, daily.bulletPrefab, "Bullet");
		ArenaLeaderboardManager boards = Add<ArenaLeaderboardManager>(Child(root, "leaderboards"));
		Row(root, boards.friendsLeaderboardTable, "FriendRow");
		Row(root, boards.topLeaderboardTable, "TopRow");
		Row(root, boards.top100RankingTable, "Top100Row");
		Wire(boards.friendsLeaderboardButton.gameObject, boards, "ShowFriendLeaderboard");
		Wire(boards.topLeaderboardButton.gameObject, boards, "ShowTopLeaderboard");
		Wire(boards.top100RankingButton.gameObject, boards, "ShowTop100Ranking");
	}

	/// <summary>A ranking's row: a player's name, rank and points, and the portraits of its three heroes (all hidden on the promotion divider).</summary>
	private static void Row(GameObject root, ScrollableList table, string name)
	{
		EventFriendLeaderboardItem row = Prefab<EventFriendLeaderboardItem>(root, table.listItemPrefab.gameObject, name);
		RankRow(row);
		row.heroesProxy = new PrefabProxy[3];
		for (int i = 0; i < 3; i++)
		{
			row.heroesProxy[i] = Add<PrefabProxy>(Child(row.userRankData.root, "hero" + (i + 1)));
		}
	}

	private static GameObject Fans(GameObject crowd, string name)
	{
		GameObject container = Child(crowd, name);
		GameObject fan = (GameObject)Resources.LoadAsync<GameObject>("Battle/CrowdGuy").asset;
		for (int i = 1; i <= 2; i++)
		{
			GameObject copy = (GameObject)Object.Instantiate(fan);
			copy.name = "fan" + i;
			copy.transform.parent = container.transform;
		}
		return container;
	}

	private static T Add<T>(GameObject go) where T : Component
	{
		T component = go.GetComponent<T>();
		return component != null ? component : (T)EngineHost.AddFilledComponent(go, typeof(T));
	}
}
