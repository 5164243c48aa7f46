/*
 * Drives the tower upgrade scene. After initialization it restores or builds a model of relic
 * slots per tower class and the displayed faction, fills the level and XP display, and wires each
 * tower icon to open the tower detail scene with that model. The model is passed to other scenes
 * and received back, so originalRelics and currentRelics persist across the detail screen. Leaving
 * through back or home first compares the two relic maps and, if they differ, reports the change
 * and sends the new assignment to the server before moving on.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// Logic for the TowerUpgrade scene
public class TowerUpgradeController : SceneController
{
    public TowerUpgradeIcon[] icons;

    public UILabel titleLabel;
    public UILabel levelLabel;
    public UILabel currentLevelLabel;
    public UILabel levelProgressLabel;
    public GameObject maxLevelLabel;
    public UILabel changeFactionLabel;

    public UISprite xpBarSprite;
    public UILabel xpLabel;

    public HomeButtonController homeButton;

    public class Model : SceneModel
    {
        /// <summary>
        /// Relic slots per tower class as loaded from the profile; they are compared against
        /// currentRelics to decide whether to save on exit.
        /// </summary>
        public Dictionary<TowerClass, List<RelicEquipSlot>> originalRelics;
        /// <summary>
        /// Editable relic slots; each list is a separate list built from the original, so changes
        /// to it leave originalRelics as loaded.
        /// </summary>
        public Dictionary<TowerClass, List<RelicEquipSlot>> currentRelics;
        public TowerClass currentTower;
        public Faction persistedFaction;
    }
    private Model model;

    private int upgradeCost;
    /// <summary>
    /// XP bounds of the current and next level; Update uses them to turn the bar fill back into an
    /// XP figure.
    /// </summary>
    private int currentLvlMinXp;
    private int nextLvlMinXp;

    public float animationBarDuration = (float)4.0;

    System.Collections.IEnumerator Start()
    {
        // Make sure game and all systems are initialized
        yield return StartCoroutine(InitializationManager.instance.WaitForOnline());

        model = new Model();

        // Get the DM sent by the world if any
        Model m = SceneTransitionManager.CurrentSceneDM as Model;
        // A null model means the scene was entered fresh rather than returned to, so relic state
        // is rebuilt from the profile for every tower class.
        if (m == null)
        {
			model.originalRelics = new Dictionary<TowerClass, List<RelicEquipSlot>>();
			model.currentRelics = new Dictionary<TowerClass, List<RelicEquipSlot>>();
			foreach (TowerClass t in System.Enum.GetValues(typeof(TowerClass)))
			{
				List<RelicEquipSlot> l = UserProfileManager.instance.userProfile.GetTowerRelicByClass(t, ForceSide.NONE);

				model.originalRelics.Add(t, l);
				model.currentRelics.Add(t, new List<RelicEquipSlot>(l));
			}

			model.persistedFaction = UserProfileManager.instance.userProfile.lastFactionPlayed;
        }
        else
        {
			model.originalRelics = m.originalRelics;
			model.currentRelics = m.currentRelics;
			model.currentTower = m.currentTower;
			model.persistedFaction = m.persistedFaction;
        }
        
        titleLabel.text = LocalizeFactionLabel(model.persistedFaction);
        changeFactionLabel.SetLocalizationParameters(new object[]{ LocalizeFactionLabel(model.persistedFaction, true) });

        // Configure tower icons
        foreach (TowerUpgradeIcon towerIcon in icons)
        {
            towerIcon.Configure(
                ClientDataModel.current.baseTowers[towerIcon.towerClass],
                model.persistedFaction,
                true,
                t =>
                {
                    // Stores the chosen tower in the model that travels to the detail scene, so
                    // the same state comes back on return.
                    model.currentTower = t;
                    SceneTransitionManager.PushToScene(SceneRegistry.TowerDetailScene, model);
                });
        }

        UpdateUI();
    }

    private void UpdateUI()
    {
        upgradeCost = GetUpgradeCost();

        UserProfile profile = UserProfileManager.instance.userProfile;
        ForceSideTowers forceSideTowers = profile.towers[profile.currentSide];
        int currentLevel = forceSideTowers.level;
        int maxLevel = (int)ClientDataModel.current.entitiesControlVarsDM.towersMaxLevel;

        levelProgressLabel.SetLocalizationParameters(new object[]{ forceSideTowers.level, maxLevel });
        currentLevelLabel.SetLocalizationParameters(new object[]{ currentLevel });
        levelLabel.SetLocalizationParameters(new object[]{ currentLevel });
        currentLvlMinXp = ForceSideTowers.LevelToXp(currentLevel);

        // GetUpgradeCost returns -1 at the level limits; then the bar is shown full and both XP
        // bounds equal the current level's minimum.
        maxLevelLabel.SetActive(upgradeCost < 0);
        if (upgradeCost < 0)
        {
            nextLvlMinXp = currentLvlMinXp;
            xpBarSprite.fillAmount = 1f;
        }
        else
        {
            nextLvlMinXp = ForceSideTowers.LevelToXp(currentLevel + 1);
            // Example: a current minimum of 100, a next minimum of 300 and 200 xp give a fill of
            // (200 - 100) / (300 - 100) = 0.5.
            float progressNormalized = ((float)(forceSideTowers.xp - currentLvlMinXp)) / ((float)(nextLvlMinXp - currentLvlMinXp));
            xpBarSprite.fillAmount = progressNormalized;
        }
    }

    void Update()
    {
        // Display current XP
        int xp = (Mathf.RoundToInt(xpBarSprite.fillAmount * (nextLvlMinXp - currentLvlMinXp))) + currentLvlMinXp;
        // The XP shown is recomputed from the bar fill each frame, so it follows any change to
        // fillAmount; a fill of 0.5 with bounds 100 and 300 shows 200 of 300. At max level the
        // bounds are equal, so it shows the current minimum.
        xpLabel.SetLocalizationParameters(new object[]{ xp, nextLvlMinXp });
    }

	/// Callback executed when the player presses the back button
	public override void OnBackButton()
    {
		OnSceneChange(base.OnBackButton);
    }
    
    public void OnHomeButton()
    {
		OnSceneChange(homeButton.OnHomeButton);
    }

	public void OnChangeFactionButton()
	{
		// Assign faction
		Faction f = model.persistedFaction;
		// Each listed faction switches to its paired counterpart; any other value leaves the
		// faction unchanged.
		switch(model.persistedFaction)
		{
			case Faction.REBELS:	f = Faction.REPUBLIC; break;
			case Faction.REPUBLIC:	f = Faction.REBELS; break;
			case Faction.EMPIRE:	f = Faction.SEPARATISTS; break;
			case Faction.SEPARATISTS:	f = Faction.EMPIRE; break;
		}

		model.persistedFaction = f;
		titleLabel.text = LocalizeFactionLabel(model.persistedFaction);

		changeFactionLabel.SetLocalizationParameters(new object[]{ LocalizeFactionLabel(model.persistedFaction, true) });

		foreach(TowerUpgradeIcon towerIcon in icons)
		{
			towerIcon.ChangeFaction(model.persistedFaction);
		}
	}

    /// <summary>
    /// Runs cb at once when relics are unchanged; otherwise it runs only inside the server reply
    /// handler, so the scene change waits for that reply.
    /// </summary>
    void OnSceneChange(Action cb)
    {
        if (HaveRelicsChanged())
        {
			Reporting.TowerEquipRelicsEvent(model.originalRelics, model.currentRelics);
			Reporting.TowerRelicList();

			SessionManager.instance.TowerEquipRelic(model.currentRelics, 
				(DefaultResponse resp) =>
				{
					UserProfile profile = UserProfileManager.instance.userProfile;
					foreach (List<RelicEquipSlot> relicList in model.currentRelics.Values)
					{
						foreach (RelicEquipSlot relicEquipSlot in relicList)
						{
							// Clears the equipped flag of every relic named in currentRelics, then
							// calls UpdateTowerEquipment, and only after that runs the callback.
							profile.relics[relicEquipSlot.relicId].equipped = false;
						}
					}
					profile.UpdateTowerEquipment();
					cb();
				});
        }
        else
        {
            cb();
        }
    }
    /// <summary>
    /// Counts are compared for every class first, so the index-by-index pass can read currentRelics
    /// at each index of the original list without running past its end.
    /// </summary>
    private bool HaveRelicsChanged()
    {
        foreach (TowerClass towerClass in Enum.GetValues(typeof(TowerClass)))
        {
            if (model.originalRelics[towerClass].Count != model.currentRelics[towerClass].Count)
            {
                return true;
            }
        }

        foreach (TowerClass towerClass in Enum.GetValues(typeof(TowerClass)))
        {
            List<RelicEquipSlot> relicEquipSlots = model.originalRelics[towerClass];
            for (int i = 0; i < relicEquipSlots.Count; i++)
            {
                RelicEquipSlot originalRelic = relicEquipSlots[i];
                RelicEquipSlot newRelic = model.currentRelics[towerClass][i];
				if (!RelicEquipSlot.Equals(originalRelic, newRelic))
				{
					return true;
				}
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the hard currency cost of the next level, or -1 when the level equals the number of
    /// XP requirement entries or the configured level cap.
    /// </summary>
    private int GetUpgradeCost()
    {
        UserProfile profile = UserProfileManager.instance.userProfile;
        int level = profile.towers[profile.currentSide].level;
        if (level == ClientDataModel.current.towersXPRequirementsDM.Count)
        {
            return -1;
        }
        else if (level == ClientDataModel.current.entitiesControlVarsDM.towerLevelCap)
        {
            return -1;
        }

        // Requirements are keyed by level number as a string, so level 4 reads the entry "5".
        return ClientDataModel.current.towersXPRequirementsDM[(level + 1).ToString()].hardCurrencyCost;
    }

    /// <summary>
    /// With opposite set, returns the name of the faction that OnChangeFactionButton would switch
    /// to, which is used for the change-faction button label.
    /// </summary>
    public static string LocalizeFactionLabel(Faction f, bool opposite=false)
    {
        Faction persistedFaction = f;
        switch (persistedFaction)
        {
            case Faction.REBELS: return AppLocalization.instance.Get(opposite ? "TowerUpgrade_Republic" : "TowerUpgrade_Rebels");
            case Faction.EMPIRE: return AppLocalization.instance.Get(opposite ? "TowerUpgrade_Separatists" : "TowerUpgrade_Empire");
            case Faction.REPUBLIC: return AppLocalization.instance.Get(opposite ? "TowerUpgrade_Rebels" : "TowerUpgrade_Republic");
            case Faction.SEPARATISTS: return AppLocalization.instance.Get(opposite ? "TowerUpgrade_Empire" : "TowerUpgrade_Separatists");
            default: return string.Empty;
        }
    }
}
