/*
 * Shows one hero's stats, skill and synergy text, and lets the player change that hero's relics
 * before leaving the screen. Start waits until the game is online, resolves the hero, fills the
 * fixed labels and copies the hero's relic list twice: once as a baseline and once as a working
 * list. Each result from the relic popup replaces the working list and calls UpdateRelicUI, which
 * redraws the slots and recomputes every stat label with relic bonuses. The back and home buttons
 * both go through EquipRelics, which sends the working list to the server only when it differs
 * from the baseline, and navigates only after the reply comes back.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class ChampionDetailsController : SceneController
{
    /// <summary>
    /// SetLabelTexts walks these values in declaration order and fills the matching label for each
    /// one. TFind has no case there, so no label is set for it.
    /// </summary>
    public enum HeroStat {
        Armor,
        Dodge,
        Shield,
        AtkSpeed,
        CChance,
        CDamage,
        HPRegen,
        EnergyRegen,
        MovSpeed,
        TFind,
        MaxLvl,
        Atk,
        HP
    }
    
    public UILabel atkLabel;
    public UILabel hpLabel;
    public UILabel armorLabel;
    public UILabel dodgeLabel;
    public UILabel shieldLabel ;
    public UILabel atkSpdLabel ;
    public UILabel cChanceLabel;
    public UILabel cDamageLabel;
    public UILabel hpRegLabel;
    public UILabel energyRegLabel;
    public UILabel movSpdLabel;
    public UILabel maxLeveLabel;
    public UILabel skillNameLabel;
    public UILabel skillDescriptionLabel ;
    public UILabel skillLevelLabel;
    public UILabel planetSynergyLabel;
    public UILabel heroSynergyLabel;
    public GameObject skillMaxLevelLabel;

	public RelicSlotController[] relicSlots;
	public HomeButtonController homeButton;
    public GachaHeroSkillTiers heroSkillTiers;
    
    /// <summary>
    /// Resolved in Start, and every other method reads selectedHero from it, so none of them work
    /// before Start has passed its model lookup.
    /// </summary>
    private Model model;
    /// <summary>
    /// Baseline snapshot taken once in Start and never reassigned. HaveRelicsChanged compares
    /// currentRelics against it.
    /// </summary>
    private List<RelicEquipSlot>originalRelics;
    /// <summary>
    /// Working list the player edits through the relic popup. It starts equal to originalRelics,
    /// and it is both what gets sent to the server and what stat bonuses are computed from.
    /// </summary>
    private List<RelicEquipSlot> currentRelics;
    
    public class Model : SceneModel
    {
        public HeroInstance selectedHero;
    }
    
    /// <summary>
    /// Coroutine entry point: nothing is read from the profile until the initialization manager
    /// reports being online.
    /// </summary>
    private IEnumerator Start()
    {
        yield return StartCoroutine( Singleton<InitializationManager>.instance.WaitForOnline() );
        
        this.model = SceneTransitionManager.CurrentSceneDM as Model;
        if( this.model == null ) // in case of developing the scene
        {
            // With no scene model passed in, falls back to the first hero in the profile's
            // collection. With no heroes at all it logs and stops, leaving every label and both
            // relic lists unset.
            var heroesList = new List<HeroInstance>( Singleton<UserProfileManager>.instance.userProfile.heroes.Values );
            if( heroesList.Count > 0 )
            {
                this.model = new Model(){ selectedHero = heroesList[0] };
            }
            else
            {
                Log.Error("YOU DON'T HAVE ANY HEROES!!! YOU'RE NOT SUPPOSED TO SEE THIS.");
                yield break;
            }
        }
        
        skillNameLabel.text = model.selectedHero.skillDM.name;
        skillDescriptionLabel.text = model.selectedHero.skillDM.description;
        
        planetSynergyLabel.text = model.selectedHero.heroDM.planetSynergy;
        heroSynergyLabel.text = model.selectedHero.heroDM.heroSynergy;

        // For the level and max level tags
        KeyValuePair<int, float> skillProgress = model.selectedHero.skillProgress;
        // Value is treated as a 0–1 fraction, and exactly one of the two markers is visible. Below
        // 1 the numeric level label shows and is filled from Key below; at 1 or above only the
        // max-level marker shows. For example, progress (4, 0.6) shows level 4, while (7, 1.0)
        // shows only the max marker.
        skillLevelLabel.gameObject.SetActive(skillProgress.Value < 1.0F);
        skillMaxLevelLabel.SetActive(skillProgress.Value >= 1.0F);

        if (skillProgress.Value < 1.0F)
        {
            int originalSkillLevel = skillProgress.Key;
            this.skillLevelLabel.SetLocalizationParameters(originalSkillLevel);
        }

        this.heroSkillTiers.Configure(this.model.selectedHero, false);
        
        // Both are new List instances, so reassigning or editing currentRelics leaves the
        // profile's list and the baseline list unchanged. The RelicEquipSlot entries themselves
        // are shared between the lists.
        originalRelics = new List<RelicEquipSlot> (Singleton<UserProfileManager>.instance.userProfile.heroes[model.selectedHero.id].relics);
        currentRelics = new List<RelicEquipSlot> (originalRelics);
        
		// Must run after both lists exist, because it reads currentRelics and then calls
		// SetLabelTexts.
		UpdateRelicUI();
    }

    /// <summary>
    /// Each slot shows the relic whose position equals the slot's index, or an empty slot when none
    /// matches. All stat labels are then recomputed so the bonuses follow the current relics.
    /// </summary>
    private void UpdateRelicUI()
    {
		foreach (RelicSlotController slot in relicSlots) 
		{
            RelicEquipSlot slotInfo = currentRelics.Find( e => e.position == slot.index );
            slot.ConfigureSlot( slotInfo != null ? slotInfo.relicDM : null );
        }
        SetLabelTexts();
    }
    
    public void OnRelicClicked()
    {
        // UIButton.current is the button whose click is being handled, so this works only as a
        // relic slot's click handler. The slot's index chooses which position the popup edits.
        var slot = UIButton.current.GetComponent<RelicSlotController>();
        this.OnRelicButton( slot.index );
    }

	/// <summary>
	/// Opens the relic selection popup for one position with the working list. When the popup
	/// returns a list, that list replaces currentRelics wholesale and the slots and stats are
	/// redrawn. Nothing is saved here; saving waits for EquipRelics.
	/// </summary>
	protected void OnRelicButton(int index) 
	{
        var hero = model.selectedHero;
	    PopupManager.ShowPopup( PopupDataModel.RelicSelectionModel( hero.heroId, 
	                                                                hero.level, 
	                                                                index, 
	                                                                RelicType.HERO,
	                                                                currentRelics, 
	                                                                new Action<List<RelicEquipSlot>>( (List<RelicEquipSlot> relics) => {
        	    currentRelics = relics;
                this.UpdateRelicUI();
	            }),
	                                                                null,
                                                                    SceneRegistry.RelicSelectionPopUpScene) );
	}

    public override void OnBackButton()
    {
        // Base back navigation is passed as the callback, so it happens only after any relic
        // change has been sent and answered.
        this.EquipRelics( base.OnBackButton );
    }

	public void OnHomeButton() 
	{
        EquipRelics(homeButton.OnHomeButton);
	}

    /// <summary>
    /// Without changes, cb runs at once. With changes, cb runs inside the server reply callback, so
    /// leaving the screen waits for the response.
    /// </summary>
    private void EquipRelics( Action cb = null )
    {
        if( HaveRelicsChanged() )
        {
            var heroInstanceId = this.model.selectedHero.id;
            Singleton<SessionManager>.instance.HeroEquipRelic( heroInstanceId, currentRelics, delegate(DefaultResponse resp) {
                
                // After the reply: reports the equip events, clears the equipped flag on each
                // profile relic listed in the working list, asks the profile to update this hero's
                // equipment, and only then invokes cb.
                var userProfile = Singleton<UserProfileManager>.instance.userProfile;
                Reporting.HeroEquipRelicsEvent( userProfile.heroes[heroInstanceId] );

                Reporting.HeroRelicList();

                foreach( var relic in this.currentRelics )
                {
                    userProfile.relics[relic.relicId].equipped = false;
                }

                userProfile.UpdateHeroEquipment( heroInstanceId );

                if(cb != null)
                    cb.Invoke();
            } );
        }
        else
        {
            if( cb != null )
                cb.Invoke();
        }
    }

    
    /// <summary>
    /// Compares by list position, not as a set: the same two relics in swapped order count as a
    /// change.
    /// </summary>
    protected bool HaveRelicsChanged()
    {
        // A different count means a relic was added or removed, so no per-element check is needed.
        if( this.originalRelics.Count != this.currentRelics.Count )
            return true;
        
        for(int i = 0; i < this.originalRelics.Count; i++)
        {
            if ( ! RelicEquipSlot.Equals( this.originalRelics[i], this.currentRelics[i] ) )
                return true;
        }
        
        return false;
    }

	/// <summary>
	/// Rebuilds every stat label from the hero's base data plus relic bonuses taken from a fresh
	/// RelicStatsManager over currentRelics. A stat whose bonus info reports modified is drawn
	/// yellow; otherwise it is white.
	/// </summary>
	private void SetLabelTexts() 
	{
        var heroSelected = this.model.selectedHero;
        var heroDM = heroSelected.heroDM;
        var relicManager = new RelicStatsManager( this.currentRelics, RelicType.HERO );

        foreach( HeroStat heroStat in Enum.GetValues( typeof( HeroStat ) ) )
        {
            StatsManagerInfo relicsBonus;
            // Reset for each stat, so one modified stat does not tint the next label.
            Color labelColor = Color.white;
            float stat = 0;

            switch( heroStat )
            {
                case HeroStat.Armor:
                    stat = heroDM.armor;
                    if( relicManager.TryGetInfo( RelicModifierType.ARMOR, out relicsBonus ) )
                    {
                        if(relicsBonus.modified) labelColor = Color.yellow ;
                        stat = relicsBonus.ApplyStats(stat);
                    }
                            
                    // Fractions are shown as percentages with at most two decimals: an armor value
                    // of 0.125 becomes "12.5%", and 0.3 becomes "30%".
                    this.armorLabel.text = ( 100 * stat ).ToString("0.##") + "%";
                    this.armorLabel.color = labelColor;
                    break;

                case HeroStat.Dodge:
                    stat = heroDM.dodge;
                    if( relicManager.TryGetInfo( RelicModifierType.DODGE, out relicsBonus ) )
                    {
                        if(relicsBonus.modified) labelColor = Color.yellow ;
                        stat = relicsBonus.ApplyStats(stat);
                    }
                    dodgeLabel.text = (100 * stat).ToString("0.##") + "%";
                    dodgeLabel.color = labelColor;
                    break;

                case HeroStat.Shield:
                    // Shield, critical damage and both regeneration rates skip the relic lookup,
                    // so they always show the base value in white.
                    stat = heroDM.shield;
                    shieldLabel.text = stat.ToString();
                    shieldLabel.color = labelColor;
                    break;
                
                case HeroStat.AtkSpeed:
                    stat = heroDM.attackSpeed;
                    if( relicManager.TryGetInfo( RelicModifierType.ASPEED, out relicsBonus ) )
                    {
                        if(relicsBonus.modified) labelColor = Color.yellow ;
                        stat = relicsBonus.ApplyStats(stat);
                    }
                    atkSpdLabel.text = stat.ToString("0.##");
                    atkSpdLabel.color = labelColor;
                    break;

                case HeroStat.CChance:
                    stat = heroDM.criticalChance;
                    if( relicManager.TryGetInfo( RelicModifierType.CCHANCE, out relicsBonus ) )
                    {
                        if(relicsBonus.modified) labelColor = Color.yellow ;
                        stat = relicsBonus.ApplyStats(stat);
                    }
                    cChanceLabel.text = (100 * stat).ToString("0.##") + "%";
                    cChanceLabel.color = labelColor;
                    break;

                case HeroStat.CDamage:
                    stat = heroDM.criticalDamage;
                    cDamageLabel.text = stat.ToString();
                    cDamageLabel.color = labelColor;
                    break;

                case HeroStat.HPRegen:
                    stat = heroDM.hpRegenerationRate;
                    hpRegLabel.text = (100 * stat).ToString("0.##") + "%";
                    hpRegLabel.color = labelColor;
                    break;

                case HeroStat.EnergyRegen:
                    stat = heroDM.energyRegenerationRate;
                    energyRegLabel.text = (100 * stat ).ToString("0.##") + "%";
                    energyRegLabel.color = labelColor;
                    break;
                
                case HeroStat.MovSpeed:
                    stat = heroDM.movementSpeed;
                    if( relicManager.TryGetInfo( RelicModifierType.MVSPEED, out relicsBonus ) )
                    {
                        if(relicsBonus.modified) labelColor = Color.yellow ;
                        stat = relicsBonus.ApplyStatsToInt(stat); // this is cast as int
                    }
                    
                    movSpdLabel.text = stat.ToString();
                    movSpdLabel.color = labelColor;
                    break;
                    
                case HeroStat.MaxLvl:
                    // Level cap, attack and HP are read from the hero instance rather than from
                    // heroDM like the other stats.
                    stat = heroSelected.actualLevelCap;
                    maxLeveLabel.text = stat.ToString();
                    maxLeveLabel.color = labelColor;
                    break;
                    
                case HeroStat.Atk:
                    stat = heroSelected.attack;
                    if( relicManager.TryGetInfo( RelicModifierType.DAMAGE, out relicsBonus ) )
                    {
                        if(relicsBonus.modified) labelColor = Color.yellow ;
                        stat = relicsBonus.ApplyStatsToInt(stat); // this is cast as int
                    }
                    
                    this.atkLabel.text = stat.ToString(); 
                    this.atkLabel.color = labelColor;
                    break;
                
                case HeroStat.HP:
                    stat = heroSelected.hp;
                    if( relicManager.TryGetInfo( RelicModifierType.HP, out relicsBonus ) )
                    {
                        if(relicsBonus.modified) labelColor = Color.yellow ;
                        stat = relicsBonus.ApplyStatsToInt(stat); // this is cast as int
                    }
                        
                    this.hpLabel.text = stat.ToString();
                    this.hpLabel.color = labelColor;
                    break;
            }
                
        }
        
	}
}
