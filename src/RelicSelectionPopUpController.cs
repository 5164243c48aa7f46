/*
 * Popup for choosing a relic of one type for one slot of a character or tower. Start reads a Model
 * from PopupManager and copies its slot list; once online, Configure lists the profile's relics of
 * that type in a scrollable table with a detail panel. SetRelicDetail drives both the row
 * highlight and the select button state. OnSelectButton edits the local slot copy and hands it to
 * the model's callback before closing. A relic owned elsewhere goes through a confirmation popup
 * and ForceRelicUnequip, which asks the server to take it from its owner and then rebuilds the
 * list.
 */
using System.Collections.Generic;
using UnityEngine;

public class RelicSelectionPopUpController : PopupController {

    /// <summary>
    /// Input passed through PopupManager.CurrentPopupDM: selectedSlot is the position being edited,
    /// relicSlots the owner's current equipment, callback receives the edited slots, and
    /// updateTowerModelCb runs after a forced tower unequip.
    /// </summary>
    public class Model : PopupDataModel {
        public string characterId;
        public int characterLevel;
        public int selectedSlot;
        public RelicType relicType;
        public List<RelicEquipSlot> relicSlots;
        public System.Action<List<RelicEquipSlot>> callback;
        public System.Action updateTowerModelCb;
    }


    public ScrollableList table;
    public GameObject emptyLabel;
    public GameObject detailContainer;
    public RelicPrefabSwitch relicProxy;
    public UILabel relicNameLabel;
    public UILabel descriptionLabel;
    public UILabel typeLabel;
    public UIButton selectButton;
    public UILabel selectButtonLabel;
    public UILabel blockLabel;
    public UILabel removeLabel;
    public GameObject upArrowSprite;
    public GameObject downArrowSprite;


    private Model popupModel;
    /// <summary>
    /// Profile relics of the model's relicType in display order; table row indexes point into this
    /// list.
    /// </summary>
    private List<RelicInstance> relics;
    /// <summary>
    /// Null until a relic is first shown in detail; it is kept across Configure rebuilds.
    /// </summary>
    private RelicInstance selectedRelic;
    /// <summary>
    /// Working copy of the model's slots; the model's own list is not edited here.
    /// </summary>
    private List<RelicEquipSlot> relicSlots;


	// Use this for initialization
	protected override void Start () {
        popupModel = PopupManager.CurrentPopupDM as RelicSelectionPopUpController.Model;

        // Without a model the popup still runs, with no slots and character level 1.
        if (popupModel == null) {
            popupModel = new Model {
                relicSlots = new List<RelicEquipSlot>(),
                characterLevel = 1
            };
        }

        // Copied so that closing without selecting leaves the caller's list as it was; edits reach
        // the caller only through the callback in OnSelectButton.
        relicSlots = new List<RelicEquipSlot>(popupModel.relicSlots);

        typeLabel.text = Singleton<AppLocalization>.instance.Get(popupModel.relicType.ToString());

        // Draws the table one depth above the popup's camera so its rows render on top.
        table.camera.depth = base.camera.depth + 1;

        PopupManager.popupIdCounter++;

        // Configure reads the user profile, so it waits for the online state.
        Singleton<InitializationManager>.instance.ExecuteOnState(InitializationManager.State.OnlineReady, Configure);
	}


    protected override void Update()
    {
        base.Update();

        if (table != null)
        {
            upArrowSprite.SetActive(!table.IsOnBeginningPosition());
            downArrowSprite.SetActive(!table.IsOnEndPosition());
        }
        else
        {
            upArrowSprite.SetActive(false);
            downArrowSprite.SetActive(false);
        }
    }


    void OnDestroy()
    {
        PopupManager.popupIdCounter--;
    }


    void Configure() {
        UserProfile up = Singleton<UserProfileManager>.instance.userProfile;
        relics = new List<RelicInstance>(up.relics.Values);

        relics = relics.FindAll(item => {
            return item.relicDM.relicType == this.popupModel.relicType;
        });

        relics.Sort(SortRelics);

        // Shows either the detail panel or the empty label, never both.
        detailContainer.SetActive(relics.Count > 0);
        emptyLabel.SetActive(relics.Count == 0);

        if (relics.Count > 0) {
            table.SetConfigureInstanceDelegate(ConfigureInstance);
            table.ReloadData(relics.Count);
            table.GotoTop();

            UpdateRelicDetail();
        }
    }

    /// <summary>
    /// Unequipped relics come before equipped ones, and within each group usable relics come before
    /// those above the character level. List.Sort is not stable, so the order among equal relics is
    /// not fixed.
    /// </summary>
    int SortRelics(RelicInstance r1, RelicInstance r2) {
        // Sort first by equipped
        int comp = SortEquipped(r1, r2);
        if (comp != 0) {
            return comp;
        }

        // Then by level requirement
        return SortLevelRequirement(r1, r2);
    }

    int SortEquipped(RelicInstance r1, RelicInstance r2) {
        if (r1.equipped && !r2.equipped) {
            return 1;
        } else if (!r1.equipped && r2.equipped) {
            return -1;
        }
        return 0;
    }

    int SortLevelRequirement(RelicInstance r1, RelicInstance r2) {
        // At character level 5, a relic needing level 7 is blocked and sorts after one needing
        // level 5.
        bool blocked1 = r1.relicDM.levelRequirement > popupModel.characterLevel;
        bool blocked2 = r2.relicDM.levelRequirement > popupModel.characterLevel;

        if (blocked1 && !blocked2) {
            return 1;
        } else if (!blocked1 && blocked2) {
            return -1;
        }

        return 0;
    }

    void ConfigureInstance(Transform t, int index) {
        RelicSelectionItemController itemController = t.GetComponent<RelicSelectionItemController>();

        RelicInstance relicInstance = null;
        // Guards against row indexes past the end of the list.
        if (index < relics.Count) {
            relicInstance = relics[index];
        }
        itemController.Configure(relicInstance, selectedRelic != null && selectedRelic.id == relicInstance.id, SetRelicDetail, popupModel.characterLevel);
    }

    void UpdateRelicDetail() {
        if (selectedRelic == null) {
            // With nothing chosen yet, the relic already in the edited slot is shown.
            RelicEquipSlot slot = relicSlots.Find(s => s.position == this.popupModel.selectedSlot);
            RelicInstance relic;
            if (slot == null) {
                // No relic in current slot, find the first non-equipped one
                int autoSelectedIndex = Mathf.Max(0, relics.FindIndex(r => !r.equipped && r.levelRequirement <= popupModel.characterLevel));
                relic = relics[autoSelectedIndex];
                table.GotoListItem(autoSelectedIndex, animated: true);
            } else {
                // A slot pointing at a relic missing from the profile is logged and leaves the
                // detail panel unchanged.
                if (!Singleton<UserProfileManager>.instance.userProfile.relics.TryGetValue(slot.relicId, out relic)) {
                    Log.Error("Could not find relic ID {0}", slot.relicId);
                    return;
                }
            }

            SetRelicDetail(relic);
        } else {
            SetRelicDetail(selectedRelic);
        }
    }

    /// <summary>
    /// Marks the matching row selected and clears the rest; only row instances the table currently
    /// holds are touched.
    /// </summary>
    void UnselectAll(RelicInstance relic) {
        List<Transform> items = table.GetListItemInstances();

        foreach (Transform t in items) {
            var controller = t.GetComponent<RelicSelectionItemController>();
            controller.SelectRelic(controller.relic.id == relic.id);
        }
    }

    void SetRelicDetail(RelicInstance relic) {
        UnselectAll(relic);

        selectedRelic = relic;
        relicProxy.Configure(relic.relicDM);

        relicNameLabel.text = relic.relicDM.name;
        descriptionLabel.text = relic.relicDM.description;

        // A requirement above the character level disables the button. An equipped, usable relic
        // stays selectable only if it is PERIPHERIAL or on the profile's current side, and an
        // unequipped, usable one always is. The owner line shows for a blocked relic that is
        // equipped at all, or for a usable relic that is equipped by another character.
        if (this.popupModel.characterLevel < relic.relicDM.levelRequirement) {
            selectButton.isEnabled = false;
            blockLabel.text = string.Format(Singleton<AppLocalization>.instance.Get("RelicSelection_LevelRequired"), relic.relicDM.levelRequirement);
            if (relic.equipped) {
                removeLabel.text = string.Format(Singleton<AppLocalization>.instance.Get("RelicSelection_EquippedBy"), relic.ownerName);
            } else {
                removeLabel.text = string.Empty;
            }
        } else {
            if (relic.equipped) {
                selectButton.isEnabled = relic.relicDM.relicType == RelicType.PERIPHERIAL || relic.currentSide == Singleton<UserProfileManager>.instance.userProfile.currentSide;
                blockLabel.text = string.Empty;
                if (!relic.IsEquippedBy(popupModel.characterId)) {
                    removeLabel.text = string.Format(Singleton<AppLocalization>.instance.Get("RelicSelection_EquippedBy"), relic.ownerName);
                } else {
                    removeLabel.text = string.Empty;
                }
            } else {
                selectButton.isEnabled = true;
                blockLabel.text = string.Empty;
                removeLabel.text = string.Empty;
            }
        }

        // Enabled equipped relics are labelled as unequip: pressing removes them from their slot
        // or, when another character owns them, asks to force them off.
        if (selectButton.isEnabled && relic.equipped) {
            selectButtonLabel.text = Singleton<AppLocalization>.instance.Get("RelicSelection_Unequip");
        } else {
            selectButtonLabel.text = Singleton<AppLocalization>.instance.Get("RelicSelection_Select");
        }
    }

    public void OnSelectButton() {
        RelicEquipSlot prevSelection;
        bool changingSlot = true;

        // When the relic is already the character's own, its slot is removed first, and
        // changingSlot records whether it sat somewhere other than the edited slot.
        if (selectedRelic.equipped) {
            if (selectedRelic.IsEquippedBy(popupModel.characterId)) {
                prevSelection = relicSlots.Find(s => s.relicId == selectedRelic.id);
                changingSlot = prevSelection.position != this.popupModel.selectedSlot;
                relicSlots.Remove(prevSelection);
                selectedRelic.equipped = false;
            } else {
                // For a relic owned elsewhere nothing changes until the user confirms, which runs
                // ForceRelicUnequip.
                PopupManager.ShowPopup(PopupDataModel.CancelOk(Singleton<AppLocalization>.instance.Get("RelicSelection_UnequipWarning_Title"),
                                                               Singleton<AppLocalization>.instance.Get("RelicSelection_UnequipWarning_Message"), 
                                                               ForceRelicUnequip, null, SceneRegistry.PopUpScene));
                return;
            }
        }

        // Whatever occupies the edited slot is removed and its relic marked unequipped;
        // changingSlot turns false only when that slot already held the selected relic.
        prevSelection = relicSlots.Find(s => s.position == this.popupModel.selectedSlot);
        if (prevSelection != null) {
            changingSlot = prevSelection.relicId != selectedRelic.id;
            relicSlots.Remove(prevSelection);

            RelicInstance prevSelectedRelic;
            if (Singleton<UserProfileManager>.instance.userProfile.relics.TryGetValue(prevSelection.relicId, out prevSelectedRelic)) {
                prevSelectedRelic.equipped = false;
            }
        }

        // Example: relic A is in slot 2 and slot 1, being edited, holds B. The first block removes
        // A's slot (changingSlot true), the second removes B and unequips it, and A is added at
        // slot 1. Pressing A while editing slot 2 instead leaves changingSlot false, so A ends
        // with no slot.
        if (changingSlot) {
            relicSlots.Add(new RelicEquipSlot() {
                relicId = selectedRelic.id,
                relicDM = selectedRelic.relicDM,
                position = this.popupModel.selectedSlot
            });
            selectedRelic.equipped = true;
            // ForceRelicUnequip later compares owner with a hero's heroId or a towersDM key.
            selectedRelic.owner = popupModel.characterId;
            selectedRelic.currentSide = Singleton<UserProfileManager>.instance.userProfile.currentSide;
        }

        if (popupModel.callback != null) {
            // The callback receives the working copy, not the model's original list.
            popupModel.callback(relicSlots);
        }

        OnLeftButton();
    }

    /// <summary>
    /// Removes the selected relic from its other owner on the server, then rebuilds the list. Only
    /// PERIPHERIAL and TOWER types are handled; for any other type nothing happens.
    /// </summary>
    void ForceRelicUnequip() {
        if (this.popupModel.relicType == RelicType.PERIPHERIAL) {
            foreach (HeroInstance hero in Singleton<UserProfileManager>.instance.userProfile.heroes.Values) {
                if (hero.heroId == selectedRelic.owner) {
                    string heroInstanceId = hero.id;
                    // Copied so the hero's own list is only sent, not edited locally.
                    List<RelicEquipSlot> slots = new List<RelicEquipSlot>(hero.relics);

                    slots.RemoveAll(s => s.relicId == selectedRelic.id);

                    selectedRelic.equipped = false;

                    Singleton<SessionManager>.instance.HeroEquipRelic(heroInstanceId, slots, (DefaultResponse resp) => {
                        UserProfile profile = Singleton<UserProfileManager>.instance.userProfile;
                        Reporting.HeroEquipRelicsEvent(profile.heroes[heroInstanceId]);
                        Reporting.HeroRelicList();
                        // After the response, every relic in the submitted list has its equipped
                        // flag cleared before UpdateHeroEquipment runs for that hero; Configure
                        // then rebuilds and re-sorts the list.
                        foreach (RelicEquipSlot eslot in slots) {
                            profile.relics[eslot.relicId].equipped = false;
                        }
                        profile.UpdateHeroEquipment(heroInstanceId);


                        Configure();
                    });
                    // Only the first hero whose heroId matches the owner is handled.
                    break;
                }
            }
        } else if (this.popupModel.relicType == RelicType.TOWER) {
            // For a tower relic the owner is a towersDM key, and that tower's class selects which
            // list loses the relic.
            TowerDM towerDM = ClientDataModel.current.towersDM[selectedRelic.owner];
            ForceSide side = selectedRelic.currentSide;
            Dictionary<TowerClass, List<RelicEquipSlot>> originalRelics = new Dictionary<TowerClass, List<RelicEquipSlot>>();
            Dictionary<TowerClass, List<RelicEquipSlot>> relics = new Dictionary<TowerClass, List<RelicEquipSlot>>();

            // Every TowerClass is sent, each with its current equipment for the relic's side; only
            // the owning tower's class has the relic removed. originalRelics keeps the lists as
            // they were for reporting and for the response handler.
            foreach (TowerClass towerClass in System.Enum.GetValues(typeof(TowerClass))) {
                List<RelicEquipSlot> equippedRelics = Singleton<UserProfileManager>.instance.userProfile.GetTowerRelicByClass(towerClass, side);
                originalRelics.Add(towerClass, equippedRelics);
                relics.Add(towerClass, new List<RelicEquipSlot>(equippedRelics));
                if (towerDM.towerClass == towerClass) {
                    relics[towerClass].RemoveAll(s => s.relicId == selectedRelic.id);
                    selectedRelic.equipped = false;
                }
            }

            // Reported before the request is sent, not when the response arrives.
            Reporting.TowerEquipRelicsEvent(originalRelics, relics);
            Reporting.TowerRelicList();

            Singleton<SessionManager>.instance.TowerEquipRelic(relics, (DefaultResponse resp) => {
                UserProfile profile = Singleton<UserProfileManager>.instance.userProfile;
                // Clears the equipped flags of every relic in the original lists before
                // UpdateTowerEquipment runs for the relic's side, then notifies the caller and
                // rebuilds the list.
                foreach (List<RelicEquipSlot> eqSlots in originalRelics.Values) {
                    foreach (RelicEquipSlot eqslot in eqSlots) {
                        profile.relics[eqslot.relicId].equipped = false;
                    }
                }

                profile.UpdateTowerEquipment(side);

                if (popupModel.updateTowerModelCb != null) {
                    popupModel.updateTowerModelCb();
                }

                Configure();
            });
        }
    }
}
