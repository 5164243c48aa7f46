using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Holoville.HOTween;

/// <summary>
/// Hero collection screen for the current force side: lists every hero of that side, owned or not,
/// and keeps relic edits local until EquipRelics sends them before leaving or switching hero.
/// </summary>
public class GachaController : SceneController
{
	const string saleAssetId = "gachaSaleAsset";

	public class Model : SceneModel
	{
		public HeroOwned heroOwned;		// Contains both HeroDM and HeroInstance
		public ModelType type;
		public HeroInstance selectedHero;
		public Dictionary<string, HeroInstance> currentDeck;
	}

	public class HeroOwned
	{
		public HeroDM heroDM;
		public HeroInstance heroInstance;
	}

	public enum ModelType
	{
		GACHA,			// Access the gacha menu from the main menu
		GACHA_SHOP,		// Access the gacha menu to get a new hero
		EQUIP			// Access to equip a hero after
	}

	public UIButton fastLevelUpButton;					// Button to access the upgrade hero cost popup
	public ScrollableList table;						// List of heroes

	public UILabel heroesQuantityLabel;					// Label displaying amount of heroes/amount of heroeslists

	public UILabel nameLabel;							// Label displaying the hero name
	public UILabel levelLabel;							// Label displaying the hero level
	public UILabel descriptionLabel;					// Label displaying the hero description
	public UILabel typeLabel;							// Label displaying the hero type
	public UIButton editHeroButton;						// Button to go to the hero stats menu
	public GameObject maxLevelButton;					// Container of the to set as max level hero
	public UISprite xpBar;
	public AudioClip xpBarSfx;

	public UILabel skillNameLabel;						// Label displaying the skill name
	public UILabel skillLevelLabel;						// Label displaying the skill level
	public GameObject skillMaxLevelLabel;				// Icon for when the skill is max level

	public RelicSlotController[] relicSlots;			// Relic slot prefabs

	public GameObject gachaStoreButton;					// Button to enter gacha store
	public PrefabProxy gachaSaleProxy;					// Sale cannon asset

	public GameObject specialOfferButton;               // Button to enter new user special offer
	public TimerController specialOfferTimerController; // Timer controller for special offer time

	public UIButton selectHeroButton;					// Button for equipping hero on squad
	public UILabel selectHeroLabel;						// Text for selectHeroButton, its change for equipped out, equipped in, that hero already is on the squad

	public PrefabProxy prefabProxy;						// Prefab controller so other asset can be assigned (In this case a champion)

	public HeroUpgradeEffect upgradeHeroEffect;			// Effect for when a hero level up

	public GachaHeroSkillTiers heroSkillTiers;			// Icons indicating hero progress in terms of skill and star raises

	public GameObject leftArrowSprite;					// Left side arrow
	public GameObject rightArrowSprite;					// Right side arrow

	public float animationTime;							// Duration of the animation of the progress bar

	public HomeButtonController homeButton;				// To equip relics on home button

	/// <summary>
	/// Taken from sceneModel in Start, or built as a GACHA model when none was passed in.
	/// </summary>
	private GachaController.Model model;				// Information of the current state
	private List<GachaController.HeroOwned> heroList;	// List of heroes to display, on the characters can be exchanged

	/// <summary>
	/// Static, so the last picked hero per side survives leaving and reopening this scene; one id
	/// per side because heroList only holds the current side.
	/// </summary>
	private static string lastSelectedHeroIdDark;
	private static string lastSelectedHeroIdLight;
	private ForceSide currentForceSide;

	private List<HeroInstance> ownedHeroes;
	private List<RelicEquipSlot> originalRelics;
	private List<RelicEquipSlot> currentRelics;

	private AudioManager.RepeatingSfx currentlyPlayingSfx;

	public UserProfile userProfile
	{
		get
		{
			return Singleton<UserProfileManager>.instance.userProfile;
		}
	}
	public Dictionary<string, HeroInstance> currentDeck
	{
		get
		{
			// A deck passed in through the model is edited in place by ChangeHero; the profile
			// deck is used only when none was passed.
			return ((model.currentDeck != null) ? model.currentDeck : userProfile.currentDeck);
		}
	}
	public bool IsHeroInCurrentDeck(HeroInstance hero)
	{
		return (hero != null ? currentDeck.ContainsKey(hero.id) : false);
	}

	// Use this for initialization
	IEnumerator Start()
	{
		originalRelics = new List<RelicEquipSlot>();
		currentRelics = new List<RelicEquipSlot>();

		// Lists and model are built only after the client is online, so the profile read by
		// UpdateLists holds the current heroes.
		yield return StartCoroutine(Singleton<InitializationManager>.instance.WaitForOnline());

		UpdateLists();

		// Load the Model used, if no model came try to load the first hero on the list
		model = this.sceneModel as Model;		
		if (model == null)
		{
			model = new Model();
			model.type = ModelType.GACHA;
		}
		if (model.heroOwned == null)
		{
			if (ownedHeroes.Count > 0)
			{
				if (model.type == ModelType.EQUIP && model.selectedHero == null)
				{
					// Populate table with game's "deck of cards", that is, first hero previously selected
					model.heroOwned = heroList.Find(item => item.heroInstance != null && IsHeroInCurrentDeck(item.heroInstance));
					if (model.heroOwned == null)
					{
						model.heroOwned = GetLastSelectedHero(currentForceSide);
					}
				}
				else if (model.type == ModelType.EQUIP)
				{
					// Populate table with the cursor on the selected hero
					model.heroOwned = heroList.Find(item => item.heroInstance != null && item.heroInstance.id == model.selectedHero.id);
				}
				else if ((currentForceSide == ForceSide.LIGHT_SIDE && !string.IsNullOrEmpty(lastSelectedHeroIdLight)) ||
						 (currentForceSide == ForceSide.DARK_SIDE && !string.IsNullOrEmpty(lastSelectedHeroIdDark)))
				{
					model.heroOwned = GetLastSelectedHero(currentForceSide);
				}
				else
				{
					model.heroOwned = GetFirstHeroInstance();
				}
			}
			else
			{
				// There are no heroes at all. Just to avoid crash we should not be at this situation.
				model.heroOwned = heroList[0];
			}
		}
		else
		{
			// heroList was just rebuilt, so the passed-in hero is swapped for the matching new
			// entry; IndexOf in UpdateTable matches by reference and would find nothing for the
			// old object.
			HeroOwned oldHero = model.heroOwned;
			foreach(HeroOwned newHero in heroList)
			{
				if (newHero.heroInstance == null)
				{
					continue;
				}

				// Assumes the passed-in hero is owned; a null heroInstance here would throw.
				if (newHero.heroInstance.id == oldHero.heroInstance.id)
				{
					model.heroOwned = newHero;
					break;
				}
			}
		}

		UpdateTable();

		selectHeroButton.gameObject.SetActive(model.type == ModelType.EQUIP);

		// If not equipping heroes, move special offer button to gacha store button position
		// and move store button to select here button position so store button will take
		// gacha button original position
		if(model.type != ModelType.EQUIP)
		{
			// Order matters: the offer button takes the store position before the store position
			// is overwritten with the select button's.
			specialOfferButton.transform.localPosition = gachaStoreButton.transform.localPosition;
			gachaStoreButton.transform.localPosition = selectHeroButton.transform.localPosition;
		}

		// Update gacha button asset
		if (ClientDataModel.current.IsFeatureEnabled(FeatureType.GACHA_SALE))
		{
			AssetScreenDM assetDM = ClientDataModel.current.generalAssetsDM.TryGetValue(saleAssetId);
			if (assetDM == null)
			{
				Log.Warning("GachaController: Couldn't find sale asset!!!!! {0}", saleAssetId);
			}
			else
			{
				StartCoroutine(gachaSaleProxy.ChangeAssetCoroutine(assetDM.assetName, assetDM.bundleId));
			}
		}

		specialOfferButton.SetActive(Singleton<FirstTimePurchaseManager>.instance.isActive());
		if (Singleton<FirstTimePurchaseManager>.instance.isActive())
		{
			specialOfferTimerController.SetEndTime(Singleton<FirstTimePurchaseManager>.instance.endTimeMilliseconds);
			specialOfferTimerController.additionalText = Singleton<AppLocalization>.instance.Get("UI_Timer_ExpiresIn");
		}

		// If model is GACHA_SHOP then execute on gacha popup
		if (model.type == ModelType.GACHA_SHOP)
		{
			OnGachaButton();
		}
	}

	private HeroOwned GetFirstHeroInstance()
	{
		// Relies on the same HeroInstance objects being in ownedHeroes and heroList, since it
		// compares references; both come from the same profile read in UpdateLists.
		return heroList.Find(h => h.heroInstance == ownedHeroes[0]);
	}

	private HeroOwned GetLastSelectedHero(ForceSide side)
	{
		HeroOwned result = null;
		
		// Any side other than light or dark searches with an empty id, finds nothing and falls
		// back to the first owned hero.
		string heroIdToCheck = (side == ForceSide.LIGHT_SIDE ? lastSelectedHeroIdLight : (side == ForceSide.DARK_SIDE ? lastSelectedHeroIdDark : string.Empty));

		result = heroList.Find(w => w.heroDM != null && w.heroDM.id == heroIdToCheck);
		if (result == null)
		{
			Log.Warning("Last selected hero is no longer present in heroOwned list?: HeroId{0}", heroIdToCheck);
			result = GetFirstHeroInstance();
		}

		return result;
	}

	private void UpdateLists()
	{
		heroList = new List<GachaController.HeroOwned>();		

		currentForceSide = userProfile.currentSide;

		ownedHeroes = new List<HeroInstance>(userProfile.heroes.Values);
		// Heroes with no HeroDM are dropped here, which is why the Find on item.heroDM.id below
		// needs no null check.
		ownedHeroes = ownedHeroes.FindAll(hero => hero.heroDM != null && hero.heroDM.forceSide == currentForceSide);

		// heroList covers every hero of the side, owned or not; unowned entries keep a null
		// heroInstance and show a padlock.
		foreach(KeyValuePair<string, HeroDM> kv in ClientDataModel.current.heroesDM)
		{
			if(kv.Value.forceSide != currentForceSide)
			{
				continue;
			}

			HeroInstance heroInstance = ownedHeroes.Find(item => item.heroDM.id == kv.Value.id);
			HeroOwned heroOwned = new HeroOwned();
			heroOwned.heroDM = kv.Value;
			heroOwned.heroInstance = heroInstance;

			heroList.Add(heroOwned);
		}

		// Update heroes number
		heroesQuantityLabel.SetLocalizationParameters(Singleton<AppLocalization>.instance.Get("UI_Heroes_Menu_Button"), ownedHeroes.Count, heroList.Count);
	}

	private void UpdateTable()
	{
		table.SetConfigureInstanceDelegate(ConfigureInstance);
		table.ReloadData(heroList.Count);

		// If the model's hero is not in heroList this is -1 and is passed to GotoListItem
		// unchanged.
		int heroPos = heroList.IndexOf(model.heroOwned);
		table.GotoListItem(heroPos, true);
		
		OnHeroSelected();
	}

	// Update is called once per frame
	void Update()
	{
		// Check if the left side arrow should appear or not
		if(table != null)
		{
			leftArrowSprite.SetActive(!table.IsOnBeginningPosition());
			rightArrowSprite.SetActive(!table.IsOnEndPosition());
		}
		else
		{
			// Arrows are hidden when there is no table to scroll.
			leftArrowSprite.SetActive(false);
			rightArrowSprite.SetActive(false);
		}

		// If FTUP is inactive (maybe because it ends while on this scene)
		// disable the button
		if (!Singleton<FirstTimePurchaseManager>.instance.isActive())
        {
            // Polled every frame so the button hides if the offer expires while this screen is
            // open.
            specialOfferButton.SetActive(false);
        }
	}

	private void OnHeroSelected()
	{
		// Relic lists are reset per hero so HaveRelicsChanged only compares the hero now shown.
		originalRelics.Clear();
		currentRelics.Clear();

		// Stops pending avatar loads and any running upgrade coroutine on this object; the running
		// flag is not reset here.
		this.StopAllCoroutines();

		// Load information appropiately
		nameLabel.text = model.heroOwned.heroDM == null ? String.Format("hero not found: {0}", model.heroOwned.heroInstance.heroId) : model.heroOwned.heroDM.name;
		// Lines below read heroDM without a null check, so a missing HeroDM still fails after the
		// name label.
		descriptionLabel.text = model.heroOwned.heroDM.attackDescription;

		// Load type of hero
		string heroType = null;
		switch(model.heroOwned.heroDM.attackType)
		{
			case AttackType.MELEE:
				heroType = "Gacha_Melee";
				break;
			case AttackType.RANGE:
				heroType = "Gacha_Range";
				break;
			case AttackType.PULSE:
				heroType = "Gacha_Pulse";
				break;
			case AttackType.ARTILLERY:
				heroType = "Gacha_Artillery";
				break;
			case AttackType.RAY:
				heroType = "Gacha_Ray";
				break;
		}
		// An attack type not listed above leaves heroType null for the lookup.
		typeLabel.text = Singleton<AppLocalization>.instance.Get(heroType);

		// if player owns this hero, load data
		// otherwise, hide all controls that we can't show yet
		HeroInstance heroInstance = model.heroOwned.heroInstance;

		heroSkillTiers.Configure(heroInstance);

		// Unowned hero: only name, description, type and avatar are shown.
		if (heroInstance == null)
		{
			editHeroButton.isEnabled = false;
			levelLabel.gameObject.SetActive(false);
			xpBar.gameObject.SetActive(false);
			fastLevelUpButton.gameObject.SetActive(false);
			maxLevelButton.SetActive(false);
			skillNameLabel.text = string.Empty;
			skillLevelLabel.gameObject.SetActive(false);
			skillMaxLevelLabel.SetActive(false);
			selectHeroButton.gameObject.SetActive(false);
		}
		else
		{
			editHeroButton.isEnabled = true;
			levelLabel.gameObject.SetActive(true);
			levelLabel.SetLocalizationParameters(heroInstance.level, heroInstance.actualLevelCap, heroInstance.maxLevelCap);
			xpBar.gameObject.SetActive(true);
			skillNameLabel.text = heroInstance.skillDM.name;

			bool isMaxLevel = HeroLevelUpSaleUtils.IsHeroAtMaxActualLevel(heroInstance);
			maxLevelButton.SetActive(isMaxLevel);
			fastLevelUpButton.gameObject.SetActive(!isMaxLevel);

			if (isMaxLevel)
			{
				xpBar.fillAmount = 1f;
			}
			else
			{
				SetXpBar(heroInstance.level, heroInstance.xp);
			}
			
			KeyValuePair<int, float> skillLevelPair = heroInstance.skillProgress;
			// A skill progress of 1 or more counts as max skill level: the max icon replaces the
			// level label.
			skillLevelLabel.gameObject.SetActive(skillLevelPair.Value < 1f);
			skillMaxLevelLabel.SetActive(skillLevelPair.Value >= 1f);
			if (skillLevelPair.Value < 1f)
			{
				int skillLevel = skillLevelPair.Key;
				skillLevelLabel.SetLocalizationParameters(skillLevel);
			}
			// Two separate copies: originalRelics stays as loaded, currentRelics takes popup
			// edits, and EquipRelics compares them.
			originalRelics.AddRange(heroInstance.relics);
			currentRelics.AddRange(heroInstance.relics);
			UpdateRelicUI();

			// Model is EQUIP enabling the click to equip this hero on the deck
			if (model.type == ModelType.EQUIP)
			{
				selectHeroButton.gameObject.SetActive(true);
				bool isHeroInDeck = IsHeroInCurrentDeck(heroInstance);

				// Model is EQUIP and hero is not in the deck
				if (!isHeroInDeck)
				{
					selectHeroButton.isEnabled = true;
					selectHeroLabel.text = Singleton<AppLocalization>.instance.Get("PrebattleCharacter_Select");
				}

				// Model is EQUIP and hero is in the deck with the same hero as the current
				else if (model.selectedHero != null && heroInstance.id == model.selectedHero.id)
				{
					selectHeroButton.isEnabled = true;
					selectHeroLabel.text = Singleton<AppLocalization>.instance.Get("PrebattleCharacter_Unselect");
				}

				// Model is EQUIP and is in the deck but with another hero
				else
				{
					selectHeroButton.isEnabled = false;
					selectHeroLabel.text = Singleton<AppLocalization>.instance.Get("PrebattleCharacter_AlreadyEquipped");
				}
			}
		}

		// Update the champion avatar on the scene
		StartCoroutine(prefabProxy.ChangeAssetCoroutine(model.heroOwned.heroDM.metaGameAsset, model.heroOwned.heroDM.metaGameBundleId));
	}

	private void UpdateRelicUI()
	{
		// Update relic slots
		foreach (RelicSlotController slot in relicSlots)
		{
			// Slots with no relic at their index are configured empty.
			RelicEquipSlot equipSlot = currentRelics.Find(e => e.position == slot.index);
			slot.ConfigureSlot(equipSlot != null ? equipSlot.relicDM : null);	
		}
	}

	private void ConfigureInstance(Transform t, int pos)
	{
		GachaListItemController gachaList = t.GetComponent<GachaListItemController>();
		gachaList.Configure(heroList[pos], OnHeroClicked);
	}

	private void OnHeroClicked(HeroOwned heroOwned)
	{
		// A click during the upgrade animation only ends it early with the effect and refresh; the
		// click itself is dropped.
		if (IsHeroUpgradeCoroutineRunning())
		{
			return;
		}
		// Pending relic edits of the hero being left are saved before the selection moves.
		EquipRelics(() => 
		{
			model.heroOwned = heroOwned;

			if (currentForceSide == ForceSide.LIGHT_SIDE)
			{
				lastSelectedHeroIdLight = heroOwned.heroDM.id;
			}
			else if (currentForceSide == ForceSide.DARK_SIDE)
			{
				lastSelectedHeroIdDark = heroOwned.heroDM.id;
			}

			OnHeroSelected();
		});
	}

	public void OnUpgradeButton()
	{
		if (IsHeroUpgradeCoroutineRunning())
		{
			return;
		}
		EquipRelics(() => 
		{
			FastLevelUpPopUpSceneController.ModelParams parms = new FastLevelUpPopUpSceneController.ModelParams
			{
				heroInstance = model.heroOwned.heroInstance
			};
			PopupManager.ShowPopup(PopupDataModel.FastLevelUpPopUp(parms, () =>
			{
				// Runs only after the popup's confirm callback; parms holds the chosen step and
				// cost.
				upgradeHeroCoroutine = UpgradeHeroCoroutine(parms);
				StartCoroutine(upgradeHeroCoroutine);
			}));
		});
	}

	/// <summary>
	/// Stops the HeroUpgradeCoroutine if it is running.
	/// </summary>
	/// <returns><c>true</c>, if coroutine was running and has been stopped, <c>false</c> otherwise.</returns>
	private bool IsHeroUpgradeCoroutineRunning()
	{
		// Despite the name, a running upgrade is stopped and finished here, so callers return
		// after a true result.
		if (!upgradeHeroCoroutineRunning)
		{
			return false;
		}
		StopCoroutine(upgradeHeroCoroutine);
		CleanUpgradingHeroStuff(true);
		upgradeHeroCoroutineRunning = false;
		return true;
	}

	IEnumerator upgradeHeroCoroutine = null;
	bool upgradeHeroCoroutineRunning = false;
	Tweener upgradeHeroTweener = null;

	/// <summary>
	/// Coroutine to finalize a normal hero upgrade.
	/// Here is when OnServerSuccess UserDIM and HeroInstance is already updated, so new computed cost of upgrade gets executed.
	/// </summary>
	/// <returns>The hero coroutine.</returns>
	private IEnumerator UpgradeHeroCoroutine(FastLevelUpPopUpSceneController.ModelParams parms)
	{
		if (model.heroOwned.heroInstance == null)
		{
			Log.Error("Can't level up a NULL champion!!!!");
			yield break;
		}

		if (upgradeHeroCoroutineRunning)
		{
			Log.Warning("UpgradeHeroCoroutine have been tried to run twice.");
			yield break;
		}
		upgradeHeroCoroutineRunning = true;

		// Get original hero to report
		string heroInstanceId = model.heroOwned.heroInstance.id;
		// Kept before the request so the report can compare the hero before and after the level
		// up.
		HeroInstance oldHero = userProfile.heroes[heroInstanceId];

		// Fast Level Up request
		bool ready = false;
		FastLevelUpStepsDM step = HeroLevelUpSaleUtils.GetStepByIndex(parms.selectedFastLevelUpStepIndex);
		if (step == null)
		{
			Log.Error("Impossible to level up without a valid fast level up step! step index: {0}", parms.selectedFastLevelUpStepIndex);
			yield break;
		}
		Singleton<SessionManager>.instance.HeroFastLevelUp(heroInstanceId, step.stepId,
		(DefaultResponse response) => {
			ready = true;
		});
		// Waits one frame at a time for the server reply; any response ends the wait, and the hero
		// is read again afterwards.
		while (!ready)
		{
			yield return null;
		}

		// Re-enabled in CleanUpgradingHeroStuff once the effect shows, so no second purchase can
		// start mid-animation.
		fastLevelUpButton.isEnabled = false;
		HeroInstance newHero = userProfile.heroes[heroInstanceId];
		userProfile.CacheHeroStats();

		// Register upgrade during this session (because of sale bonus)
		Reporting.HeroFastLevelUpEvent(oldHero, newHero, parms.heroUpgradeCost, HeroLevelUpSaleUtils.HasFastLevelUpSale(oldHero.heroId, parms.selectedFastLevelUpStepIndex), step.levels);

		// The profile entry may be a new object after the server update, so the shown hero is
		// pointed at it.
		model.heroOwned.heroInstance = newHero;

		// Do not forget to update HardCurrency
		yield return StartCoroutine(Singleton<IAPManager>.instance.UpdateHardCurrency());

		currentlyPlayingSfx = Singleton<AudioManager>.instance.PlayRepeatingSfx(xpBarSfx);
		// The bar is always filled to 1 for the animation; UpdateTable afterwards sets the real
		// value for the new level.
		upgradeHeroTweener = HOTween.To(xpBar, animationTime, "fillAmount", 1.0f);

		yield return StartCoroutine(upgradeHeroTweener.WaitForCompletion());

		CleanUpgradingHeroStuff(true);
		upgradeHeroCoroutineRunning = false;
	}

	/// <summary>
	/// Cleans the upgrading hero stuff.
	/// </summary>
	/// <param name="showUpgradeHeroEffect">Whether to show the level up effect and refresh the list.</param>
	private void CleanUpgradingHeroStuff(bool showUpgradeHeroEffect)
	{
		if (currentlyPlayingSfx != null)
		{
			currentlyPlayingSfx.Stop();
			currentlyPlayingSfx = null;
		}

		if (upgradeHeroTweener != null && !upgradeHeroTweener.isComplete)
		{
			upgradeHeroTweener.Kill();
		}

		// False only from OnDestroy, where the effect and table refresh would touch a screen being
		// torn down.
		if (showUpgradeHeroEffect)
		{
			upgradeHeroEffect.ShowEffect(HeroUpgradeEffect.EffectType.HeroLvUp);
			UpdateTable();
			fastLevelUpButton.isEnabled = true;
		}
	}

	private void SetXpBar(int level, int xp)
	{
		int	currentLevelXp = HeroInstance.LevelToXp(level);
		int	nextLevelXp = HeroInstance.LevelToXp(level + 1);

		// Share of XP inside the current level, e.g. level start 100, next 200, xp 150 gives 0.5.
		xpBar.fillAmount = ((float)(xp - currentLevelXp) * 1.0f) / ((float)(nextLevelXp - currentLevelXp) * 1.0f);
	}

	public void OnHeroDetail()
	{
		if (IsHeroUpgradeCoroutineRunning())
		{
			return;
		}
		EquipRelics(() => 
		{
			SceneRegistry sceneRegistry = SceneRegistry.ChampionDetailsScene;
			ChampionDetailsController.Model model = new ChampionDetailsController.Model();
			model.selectedHero = this.model.heroOwned.heroInstance;

			SceneTransitionManager.PushToScene(sceneRegistry, (SceneModel)model);
		});
	}

	public void OnSpecialOfferButton()
	{
		Reporting.FTUP(null, Reporting.ClickType.OPEN);
		PopupManager.ShowPopup(PopupDataModel.EmptyModel(SceneRegistry.FirstTimePurchasePopup));
	}

	public void OnGachaButton()
	{
		if (model.type != ModelType.EQUIP)
		{
			PopupManager.ShowPopup(PopupDataModel.GachaPopUp(() =>
			{
				EquipRelics();
			}, GachaPopUpController.ModeType.NORMAL));
		}
		else
		{
			// If gacha button is pressed from deck editing scene sends that click back via popup model
			string selectedHeroId = (model.selectedHero != null ? model.selectedHero.id : null);
			PopupManager.ShowPopup(PopupDataModel.GachaPopUp(()=> 
				{
					EquipRelics();
				}, 
				GachaPopUpController.ModeType.FROM_EQUIP, 
				selectedHeroId, 
				currentDeck));
		}
	}

	public void OnEquipButton()
	{
		HeroInstance currentHero = model.heroOwned.heroInstance;

		// Remove from current deck
		bool isCurrent = IsHeroInCurrentDeck(currentHero);
		// Only the hero that owned the squad slot is removed; any other hero replaces it.
		if(isCurrent && currentHero.id == model.selectedHero.id)
		{
			ChangeHero(null);
		}
		else
		{
			ChangeHero(currentHero);
		}

		// Back to previous scene
		OnBackButton();
	}

	private void ChangeHero(HeroInstance newHero)
	{
		if(model.selectedHero != null)
		{
			// Empties the slot of the hero the screen came in for, before the new one is added.
			currentDeck.Remove(model.selectedHero.id);
		}

		if(newHero != null)
		{
			currentDeck.Add(newHero.id, newHero);
		}
	}

	public void OnRelicClicked()
	{
		if (IsHeroUpgradeCoroutineRunning())
		{
			return;
		}

		RelicSlotController relicController = UIButton.current.GetComponent<RelicSlotController>();
		OnRelicButton(relicController.index);
	}

	protected void OnRelicButton(int index)
	{
		if (IsHeroUpgradeCoroutineRunning())
		{
			return;
		}

		HeroInstance heroInstance = model.heroOwned.heroInstance;
		if (heroInstance == null)
		{
			return;
		}
		PopupManager.ShowPopup(PopupDataModel.RelicSelectionModel(heroInstance.heroId, heroInstance.level, index, RelicType.HERO, currentRelics, (relics) =>
		{
			currentRelics = relics;
			UpdateRelicUI();
		}));
	}

	public override void OnBackButton()
	{
		EquipRelics(base.OnBackButton);
	}

	public void OnHomeButton()
	{
		EquipRelics(homeButton.OnHomeButton);
	}

	private void EquipRelics(Action cb = null)
	{
		if (HaveRelicsChanged())
		{
			string heroInstanceId = model.heroOwned.heroInstance.id;
			Singleton<SessionManager>.instance.HeroEquipRelic(heroInstanceId, currentRelics, (DefaultResponse resp) =>
			{
				Reporting.HeroEquipRelicsEvent(userProfile.heroes[heroInstanceId]);
				Reporting.HeroRelicList();
				
				// After a reply, each newly slotted relic's equipped flag is cleared, then the
				// hero's equipment is rebuilt from the profile.
				foreach(RelicEquipSlot applied in currentRelics)
				{
					userProfile.relics[applied.relicId].equipped = false;
				}

				userProfile.UpdateHeroEquipment(heroInstanceId);
				model.heroOwned.heroInstance = userProfile.heroes[heroInstanceId];
				// The callback runs only inside the server reply, so navigation waits for the
				// save.
				if (cb != null)
				{
					cb();
				}
			});
		}
		else if (cb != null)
		{
			cb();
		}
	}

	protected bool HaveRelicsChanged()
	{
		if(originalRelics.Count != currentRelics.Count)
		{
			return true;
		}

		// Compared by position: the same relics in another order count as a change.
		for(int i = 0; i < originalRelics.Count; i++)
		{
			if(!RelicEquipSlot.Equals(originalRelics[i], currentRelics[i]))
			{
				return true;
			}
		}

		return false;
	}

	private void OnDestroy()
	{
		// Stops the looping sound and kills an unfinished tween so neither outlives the scene.
		CleanUpgradingHeroStuff(false);
	}
}
