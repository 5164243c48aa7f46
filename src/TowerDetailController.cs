/*
 * Shows the stats, relic slots and faction art for the towers of one class, using the model shared
 * with the tower upgrade scene. Start filters and sorts the towers of the model's class, then
 * fills the icons, the relic slots and the stat labels by index. The relic popup replaces
 * currentRelics, and both displays are redrawn from it. When the player leaves, OnSceneChange
 * writes currentRelics back into the model. The home path then sends the equipment to the server
 * when it differs from the snapshot taken in originalRelics.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class TowerDetailController : SceneController
{
	public TowerUpgradeIcon[] towerIcons;
	public RelicSlotController[] relicSlots;
	public UILabel[] damageLabels;
	public UILabel[] rangeLabels;
	public UILabel[] atkSpeedLabels;
	public UILabel[] damageTextLabels;
	public UILabel[] rangeTextLabels;
	public UILabel[] atkSpeedTextLabels;
	public UILabel nameLabel;
	public UILabel relicsCounter;
	public UILabel changeFactionLabel;
	public HomeButtonController homeButton;

	/// <summary>
	/// This model is shared with the scene this one was pushed from, and it is handed back on pop.
	/// </summary>
	private TowerUpgradeController.Model model;
	private int currentLevel;
	private List<RelicEquipSlot> currentRelics;
	private List<TowerDM> towersData;
	
	/// <summary>
	/// Without an incoming model, a default one for the RANGE class is created. That default has no
	/// relic dictionaries, so the relic list starts empty.
	/// </summary>
	private IEnumerator Start()
	{
		yield return StartCoroutine(Singleton<InitializationManager>.instance.WaitForOnline());

        model = SceneTransitionManager.CurrentSceneDM as TowerUpgradeController.Model;
        if (model == null)
		{
			model = new TowerUpgradeController.Model
			{
				currentTower = TowerClass.RANGE
			};
		}
		UserProfile profile = Singleton<UserProfileManager>.instance.userProfile;
		// The tower level comes from the profile entry for the player's current side, and it is
		// later passed to the relic popup.
		currentLevel = profile.towers[profile.currentSide].level; 
		
		towersData = new List<TowerDM>();
		foreach(TowerDM t in ClientDataModel.current.towersDM.Values)
		{
			if(t.towerClass == model.currentTower)
			{
				towersData.Add(t);
			}
		}
		// Sorting by id gives a stable order, so icon i and label row i describe the same tower.
		towersData.Sort((a, b) => a.id.CompareTo(b.id));
		nameLabel.SetLocalizationParameters(towersData.Count > 0 ? towersData[0].baseName : string.Empty);
		changeFactionLabel.SetLocalizationParameters(TowerUpgradeController.LocalizeFactionLabel(model.persistedFaction, true));
		for(int i = 0; i < towersData.Count && i < towerIcons.Length; i++)
		{
			towerIcons[i].towerClass = model.currentTower;
			towerIcons[i].Configure(towersData[i], model.persistedFaction, false, null);
		}

		if (model.currentRelics == null)
		{
			currentRelics = new List<RelicEquipSlot>();
		}
		else
		{
			// Only the relic list of the class shown here is edited. The lists of other classes
			// stay in the model as they are.
			currentRelics = model.currentRelics[model.currentTower];
		}
		UpgradeRelicUI();
		UpdateTowersUI();
	}

	/// <summary>
	/// Each slot shows the relic whose position equals the slot's index, or is cleared. The counter
	/// gets the equipped count and the slot count, for example 2 and 3.
	/// </summary>
	private void UpgradeRelicUI()
	{
		int numberOfEquipedRelics = 0;
		foreach(RelicSlotController slot in relicSlots)
		{
			RelicEquipSlot relicInSlot = currentRelics.Find(e => e.position == slot.index);
			if(relicInSlot != null)
			{
				slot.ConfigureSlot(relicInSlot.relicDM);
				numberOfEquipedRelics++;
			}
			else
			{
				slot.ConfigureSlot(null);
			}
		}
		relicsCounter.SetLocalizationParameters(numberOfEquipedRelics, relicSlots.Length);
	}
	
	/// <summary>
	/// The row count is bounded by towersData and damageLabels only. The other five label arrays
	/// must be at least as long as damageLabels.
	/// </summary>
	private void UpdateTowersUI()
	{
		RelicStatsManager manager = new RelicStatsManager(currentRelics, RelicType.TOWER);
		for(int i = 0; i < towersData.Count && i < damageLabels.Length; i++)
		{
			SetLabelTexts(manager, towersData[i], atkSpeedLabels[i], damageLabels[i], rangeLabels[i]
				, atkSpeedTextLabels[i], damageTextLabels[i], rangeTextLabels[i]);
		}
	}

	/// <summary>
	/// The three rows are filled in enum order. For spawner towers, the attack-speed row shows the
	/// spawned unit's armor, and the range row shows spawn HP. Relic modifiers turn a value yellow
	/// only when the stats manager reports it as modified.
	/// </summary>
	private void SetLabelTexts(RelicStatsManager relicManager, TowerDM towerDM
		, UILabel atkSpeedLabel, UILabel powerLabel, UILabel rangeLabel
		, UILabel atkSpeedTextLabel, UILabel damageTextLabel, UILabel rangeTextLabel)
	{
		bool isSpawner = towerDM.towerClass == TowerClass.SPAWNER;

		foreach(TowerStat stat in Enum.GetValues(typeof(TowerStat)))
		{
			StatsManagerInfo info;
			Color color = Color.white;
			float value = 0f;
			TowerClassInfo defaultInfo = Singleton<UserProfileManager>.instance.userProfile.GetTowerInfoByClass(towerDM.towerClass);
			switch(stat)
			{
			case TowerStat.AtkSpeed:
				value = isSpawner ? ClientDataModel.current.spawnsDM[towerDM.spawnEntityId].armor : towerDM.attackSpeed;
				// The attack-speed relic is not applied to the armor value shown for spawners.
				if(!isSpawner && relicManager.TryGetInfo(RelicModifierType.ASPEED, out info))
				{
					if(info.modified)
					{
						color = Color.yellow;
					}
					value = info.ApplyStats(value);
				}
				atkSpeedTextLabel.text = Singleton<AppLocalization>.instance.Get(isSpawner ? "TowerUpgrade_UnitsArmor" : "TowerUpgrade_AtkSpeed");
				atkSpeedLabel.text = value.ToString("0.00");
				atkSpeedLabel.color = color;
				break;
			case TowerStat.Attack:
				value = defaultInfo.attacks[towerDM.id];
				if(relicManager.TryGetInfo(RelicModifierType.DAMAGE, out info))
				{
					if(info.modified)
					{
						color = Color.yellow;
					}
					value = info.ApplyStatsToInt(value);
				}
				// Multi-target towers show total damage after relics. For example, 40 per target
				// with 3 targets shows 120.
				if (towerDM.towerType == TowerType.MULTITARGETRANGE)
				{
					value *= towerDM.targetsAmount;
				}

				damageTextLabel.text = Singleton<AppLocalization>.instance.Get(isSpawner ? "TowerUpgrade_ATKPerUnit" : "TowerUpgrade_ATK");
				powerLabel.text = value.ToString();
				powerLabel.color = color;
				break;
			case TowerStat.Range:
				rangeTextLabel.text = Singleton<AppLocalization>.instance.Get(isSpawner ? "TowerUpgrade_UnitsHP" : "TowerUpgrade_Range");
				rangeLabel.text = isSpawner ? defaultInfo.spawnHp[towerDM.id].ToString() : towerDM.detectionRange.ToString();
				break;
			}
		}
	}
	
	public void OnRelicClicked()
	{
		// UIButton.current identifies the slot that raised the click.
		RelicSlotController button = UIButton.current.GetComponent<RelicSlotController>();
		OnRelicButton(button.index);
	}
	
	private void OnRelicButton(int index)
	{
        // The popup is keyed by the first tower's id. The first callback applies the chosen relics
        // and redraws the view. The second callback rebuilds the original and current dictionaries
        // for every tower class from the profile. It copies each list, so later edits to current
        // do not change the originals.
        PopupManager.ShowPopup(PopupDataModel.RelicSelectionModel(towersData.Count > 0 ? towersData[0].id : string.Empty, currentLevel, index, RelicType.TOWER, currentRelics, (relics) => {
			currentRelics = relics;
			UpgradeRelicUI();
			UpdateTowersUI();
		}, () => {
            model.originalRelics = new Dictionary<TowerClass, List<RelicEquipSlot>>();
            model.currentRelics = new Dictionary<TowerClass, List<RelicEquipSlot>>();

            foreach (TowerClass tower in Enum.GetValues(typeof(TowerClass)))
            {
                List<RelicEquipSlot> relics = Singleton<UserProfileManager>.instance.userProfile.GetTowerRelicByClass(tower);
                model.originalRelics.Add(tower, relics);
                model.currentRelics.Add(tower, new List<RelicEquipSlot>(relics));   
            }
        }, SceneRegistry.RelicSelectionPopUpScene));
	}

	/// <summary>
	/// Leaving goes through OnSceneChange, so edited relics are stored in the model before it is
	/// popped.
	/// </summary>
	public override void OnBackButton()
	{		
		OnSceneChange(() => { base.OnBackButton(); }, () => {
			SceneTransitionManager.PopScene(model);
		});
	}

	public void OnHomeButton()
	{
		// A server save happens only when relics differ. After the response, the equipped flag of
		// each relic in the sent lists is cleared, the profile equipment is rebuilt, and then
		// navigation continues home.
		OnSceneChange(() => { homeButton.OnHomeButton(); }, () => {
			if(HaveRelicsChanged())
			{
				Reporting.TowerEquipRelicsEvent(model.originalRelics, model.currentRelics);
				Reporting.TowerRelicList();
				Singleton<SessionManager>.instance.TowerEquipRelic(model.currentRelics, (DefaultResponse resp) => {
					UserProfile profile = Singleton<UserProfileManager>.instance.userProfile;
					foreach(List<RelicEquipSlot> relics in model.currentRelics.Values)
					{
						foreach(RelicEquipSlot r in relics)
						{
							profile.relics[r.relicId].equipped = false;
						}
					}
					profile.UpdateTowerEquipment();
					homeButton.OnHomeButton();
				});
			}
			else
			{
				homeButton.OnHomeButton();
			}
		});
	}

	public void OnChangeFactionButton()
	{
		// The factions are swapped in pairs, REBELS with REPUBLIC and EMPIRE with SEPARATISTS. Any
		// other value stays the same.
		Faction faction = model.persistedFaction;
		switch(model.persistedFaction)
		{
		case Faction.REBELS:
			faction = Faction.REPUBLIC;
			break;
		case Faction.REPUBLIC:
			faction = Faction.REBELS;
			break;
		case Faction.EMPIRE:
			faction = Faction.SEPARATISTS;
			break;
		case Faction.SEPARATISTS:
			faction = Faction.EMPIRE;
			break;
		}
		model.persistedFaction = faction;
		changeFactionLabel.SetLocalizationParameters(TowerUpgradeController.LocalizeFactionLabel(model.persistedFaction, true));
		foreach(TowerUpgradeIcon towerUpgradeIcon in towerIcons)
		{
			towerUpgradeIcon.ChangeFaction(model.persistedFaction);
		}
	}

	/// <summary>
	/// When the model has no relic dictionary, nothing is stored and defaultCb runs. Otherwise,
	/// this class's edited list is written into the model before cb runs.
	/// </summary>
	private void OnSceneChange(Action defaultCb, Action cb)
	{
		if(model.currentRelics == null)
		{
			defaultCb();
		}
		else
		{
			model.currentRelics[model.currentTower] = currentRelics;
			cb();
		}
	}
	
	private bool HaveRelicsChanged()
	{
		// The counts are compared first for every class. This guarantees that the indexed
		// comparison below never reads past the end of a current list.
		foreach(TowerClass currentTower in Enum.GetValues(typeof(TowerClass)))
		{
			if(model.originalRelics[currentTower].Count != model.currentRelics[currentTower].Count)
			{
				return true;
			}
		}
		foreach(TowerClass currentTower in Enum.GetValues(typeof(TowerClass)))
		{
			var pastTowerRelics = model.originalRelics[currentTower];
			// The comparison is by position. The same relics in a different order count as a
			// change.
			for(int i = 0; i < pastTowerRelics.Count; i++)
			{
				RelicEquipSlot slot1 = pastTowerRelics[i];
				RelicEquipSlot slot2 = model.currentRelics[currentTower][i];
				if(!RelicEquipSlot.Equals(slot1, slot2))
				{
					return true;
				}
			}
		}
		return false;
	}

    private void __Back()
    {
        SceneTransitionManager.PopScene(model);
    }

	private enum TowerStat
	{
		AtkSpeed,
		Attack,
		Range,
	}
}
