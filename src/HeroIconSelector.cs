/*
 * Drives one hero's portrait icon. Assigning heroEntity picks the faction badge, loads the
 * portrait and subscribes to the hero's death and HP events. HP changes update the HP bar and
 * start or stop a pulsing low-HP tint. Death darkens the icon and turns the HP bar into a revive
 * countdown run on MiniGameManager, after which EntityFactory recreates the hero. Update fills the
 * skill bar from game time, and a tap on the already selected hero with a full bar spends it to
 * activate the skill.
 */
using UnityEngine;
using System.Collections;

public class HeroIconSelector : MonoBehaviour
{
    public PrefabProxy prefabProxy;

    public UISprite hpBar;

    /// <summary>
    /// World position where the hero died; the revive timer recreates the hero there.
    /// </summary>
    public Vector2 deathPosition2D;

    public UISprite fillSpriteBar;

    public ParticleSystem particles;

    public GameObject separatistsGameObject;
    public GameObject rebelsGameObject;
    public GameObject republicanGameObject;
    public GameObject empireGameObject;
    public GameObject skillReadyGameObject;
    public GameObject markOfDeath;
    /// <summary>
    /// The active faction badge, swapped for skillReadyGameObject while this hero is selected with
    /// a full skill bar.
    /// </summary>
    GameObject sideGameObject;

    /// <summary>
    /// Once set, later hero assignments keep the skill bar's value instead of resetting it from
    /// readyOnStart.
    /// </summary>
    bool hasHeroDiedAtLeastOnce = false;

    public Color aliveHeroColor;
    public Color lowHpHeroColor;
    public Color deadHeroColor;
    /// <summary>
    /// The low-HP pulse runs while normalised HP is above 0 and at most this value; 0.25 means a
    /// quarter of max HP.
    /// </summary>
    public float lowHpPercent = 0.25f;
    public float lowHpTiltTime = 0.2f;

    private HeroInstance heroInstance { get; set; }

    HeroEntity _heroEntity;
    public HeroEntity heroEntity
    {
        get { return _heroEntity; }
        set
        {
            // Update Billboard assigned to this HeroIconSelector
            _heroEntity = value;
            // Assigning null only clears the field; all the set-up below needs a live hero.
            if (_heroEntity != null)
            {
                heroInstance = _heroEntity.heroInstance;
                // Before any death, the bar starts full (1) for readyOnStart skills and empty (0)
                // otherwise.
                if (!hasHeroDiedAtLeastOnce) skillBar = heroInstance.skillDM.readyOnStart ? 1 : 0;
                // After the hero is assigned, subscribe to any events we want to listen to
                _heroEntity.onDeath += HandleonDeath;
                _heroEntity.onHpModified += HandleonHpModified;

                // Default all sides to inactive
                separatistsGameObject.SetActive(false);
                rebelsGameObject.SetActive(false);
                republicanGameObject.SetActive(false);
                empireGameObject.SetActive(false);
                markOfDeath.SetActive(false);

                // The portrait loads in a coroutine, and the death tint is applied only after it
                // arrives.
                StartCoroutine(ChangeHeroPortrait());
                switch (heroEntity.heroDM.faction)
                {
                    case Faction.EMPIRE:
                        sideGameObject = empireGameObject;
                        break;
                    case Faction.REBELS:
                        sideGameObject = rebelsGameObject;
                        break;
                    case Faction.REPUBLIC:
                        sideGameObject = republicanGameObject;
                        break;
                    case Faction.SEPARATISTS:
                        sideGameObject = separatistsGameObject;
                        break;
                }
                // The faction picks which badge is shown; the skill-ready badge starts hidden.
                sideGameObject.SetActive(true);
                skillReadyGameObject.SetActive(false);


                return;
            }
        }
    }

    IEnumerator ChangeHeroPortrait()
    {
        yield return StartCoroutine(prefabProxy.ChangeAssetCoroutine(_heroEntity.heroDM.portraitAssetName, _heroEntity.heroDM.metaGameBundleId));
        // Re-checks the hero after the wait, because it may have died or been cleared meanwhile,
        // and the tint can only reach a loaded portrait.
        IsHeroDeathUIActive = _heroEntity == null || _heroEntity.deadFlag;
    }

    public void HandleonDeath(InteracterEntity e)
    {
        hasHeroDiedAtLeastOnce = true;
        // Death position and respawn time are read before heroEntity is cleared below.
        deathPosition2D = heroEntity.position2D;
        DisposableSingleton<UIManager>.instance.heroIconSelectorUIManager.UnselectAllHeroIconSelectors();
        // The countdown coroutine runs on MiniGameManager rather than on this component.
        DisposableSingleton<MiniGameManager>.instance.StartCoroutine(HeroReviveTimer(heroEntity.heroDM.respawnTime));
        heroEntity = null;
    }

    void HandleonHpModified(CharacterEntity obj)
    {
        // With no hero the bar reads 0. With the default 0.25 threshold, e.g. 0.2 starts the
        // pulse, while 0 or 0.3 stops it.
        float normalizedHP = heroEntity == null ? 0 : heroEntity.currentHpNormalized;
        hpBar.fillAmount = normalizedHP;
        if (normalizedHP <= lowHpPercent && normalizedHP > 0)
            StartLowHpEffect();
        else
            KillLowHpEffect();
    }

    Holoville.HOTween.Tweener lowHpColorTween;
    private void StartLowHpEffect()
    {
        if (heroIconFace == null)
        {
            Log.Warning("Unable to start LowHpEffect for hero: {0}. heroIconFace is null", heroEntity.heroDM.id);
            return;
        }

        // Only one pulse tween exists at a time; it loops forever, fading the face to
        // lowHpHeroColor and back, each leg lasting lowHpTiltTime seconds.
        if (lowHpColorTween == null)
        {
            lowHpColorTween = Holoville.HOTween.HOTween.To(heroIconFace, lowHpTiltTime, new Holoville.HOTween.TweenParms()
                .Prop("color", lowHpHeroColor)
                .Ease(Holoville.HOTween.EaseType.Linear)
                .Loops(-1, Holoville.HOTween.LoopType.Yoyo));

        }
    }

    private void KillLowHpEffect()
    {
        if (lowHpColorTween != null)
        {
            lowHpColorTween.Kill();
            // Restores the alive colour, since the killed tween leaves the face wherever the pulse
            // stopped.
            heroIconFace.color = aliveHeroColor;
            lowHpColorTween = null;
        }
    }

    UITexture _heroIconFace;
    private UITexture heroIconFace
    {
        get
        {
            // A miss is not cached, so the lookup repeats until the portrait prefab exists; a
            // PortraitManager's portrait takes precedence over a UITexture on the root.
            if (_heroIconFace == null)
            {
                if (prefabProxy.Prefab != null && prefabProxy.Prefab.GetComponent<PortraitManager>() != null)
                {
                    _heroIconFace = prefabProxy.Prefab.GetComponent<PortraitManager>().portrait;
                    return _heroIconFace;
                }
                else if (prefabProxy.Prefab != null && prefabProxy.Prefab.GetComponent<UITexture>() != null)
                {
                    _heroIconFace = prefabProxy.Prefab.GetComponent<UITexture>();
                    return _heroIconFace;
                }

                return null;
            }

            return _heroIconFace;
        }
    }

    ColorSelectorUI _hpBarColorSelectorUI;
    private ColorSelectorUI hpBarColorSelectorUI
    {
        get
        {
            if (_hpBarColorSelectorUI == null)
            {
                _hpBarColorSelectorUI = hpBar.GetComponent<ColorSelectorUI>();
            }

            return _hpBarColorSelectorUI;
        }
    }

    ColorSelectorUI _skillBarColorSelectorUI;
    private ColorSelectorUI skillBarColorSelectorUI
    {
        get
        {
            if (_skillBarColorSelectorUI == null)
            {
                _skillBarColorSelectorUI = fillSpriteBar.GetComponent<ColorSelectorUI>();
            }

            return _skillBarColorSelectorUI;
        }
    }

    bool IsHeroDeathUIActive
    {
        set
        {
            if (prefabProxy.Prefab == null)
                return;

            // Index 1 of each selector's colour list is used for the dead state and index 0 for
            // the alive one; nothing changes until the portrait prefab exists.
            fillSpriteBar.color = skillBarColorSelectorUI.colorList[value ? 1 : 0];
            hpBar.color = hpBarColorSelectorUI.colorList[value ? 1 : 0];
            // Stops the low-HP pulse first so it cannot overwrite the dead or alive face colour.
            KillLowHpEffect();
            ChangeFaceColor(value);
        }
    }

    public void ChangeFaceColor(bool dark)
    {
        if (heroIconFace != null)
            heroIconFace.color = dark ? deadHeroColor : aliveHeroColor;
    }

    IEnumerator HeroReviveTimer(int reviveCooldown)
    {
        float initTime = Singleton<MiniGameRealTime>.instance.time;
        IsHeroDeathUIActive = true;

        // The HP bar shows the elapsed fraction of the wait: with respawnTime 10, after 4 s of
        // game time it shows 0.4. A respawn time of 0 skips the loop.
        while (Singleton<MiniGameRealTime>.instance.time - initTime < reviveCooldown)
        {
            hpBar.fillAmount = (Singleton<MiniGameRealTime>.instance.time - initTime) / reviveCooldown;
            yield return null;
        }

        IsHeroDeathUIActive = false;

        // Recreates the hero from the stored instance at its death position; the callback does
        // nothing.
        DisposableSingleton<EntityFactory>.instance.CreateHero(heroInstance, deathPosition2D, (h) => { });
    }

    float cooldown { get { return heroInstance.skillDM.cooldown; } }
    float _skillBar;
    public float skillBar
    {
        get { return _skillBar; }
        set
        {
            // Clamping keeps the bar in 0–1, so an increment that overshoots lands exactly on 1,
            // the value isSkillBarFull compares against.
            _skillBar = Mathf.Clamp01(value);
            fillSpriteBar.fillAmount = _skillBar;
            if (isSkillBarFull && heroEntity != null)
            {
                // Particles play only while the bar is full and a hero is assigned.
                particles.Play();
            }
            else
            {
                particles.Stop();
            }
        }
    }

    public bool isSkillBarFull 
    { 
        get { return skillBar == 1; }
    }
    void Update()
    {

        if (!DisposableSingleton<MiniGameManager>.instance.hasStarted) return;

        // Compute new position of bar
        float skillBarCooldown = cooldown;
        if (!TutorialState.IsDone)
        {
            // The tutorial uses a fixed cooldown and freezes the bar during the listed early
            // steps.
            skillBarCooldown = TutorialMissionBController.skillCooldownTime;

            // Initial steps happen even before the cooldown completes
            if (TutorialState.currentStep == TutorialState.Step.MissionB_PointSkillBar && skillBar >= 1)
                TutorialState.Advance();
            // During entire first wave no skillbar progress
            else if (TutorialState.currentStep == TutorialState.Step.MissionB_SpawnHero
                                || TutorialState.currentStep == TutorialState.Step.MissionB_SelectHero
                                || TutorialState.currentStep == TutorialState.Step.MissionB_MoveHero
                                || TutorialState.currentStep == TutorialState.Step.MissionB_SecondWave)
                return;
        }
        // With no hero assigned the rate is 1. For example, cooldown 20, rate 1.5 and a 0.02 s
        // frame add 0.0015, which fills an empty bar in about 13.3 s.
        float energyRegenFactor = heroEntity == null ? 1f : heroEntity.heroDM.energyRegenerationRate;
        skillBar += Singleton<MiniGameRealTime>.instance.deltaTime * energyRegenFactor / skillBarCooldown;

        bool isHeroSelected = DisposableSingleton<InputManager>.instance.IsHeroSelected(heroEntity);
        // The skill-ready badge replaces the faction badge only while this hero is selected and
        // its bar is full.
        if (sideGameObject != null && isHeroSelected!=false && isSkillBarFull)
        {
            sideGameObject.SetActive(false);
            skillReadyGameObject.SetActive(true);
        }else {
            sideGameObject.SetActive(true);
            skillReadyGameObject.SetActive(false);
        }
    }

    public void OnSingleTap()
    {
        Log.Debug("HeroIconSelector OnSingleTap");
        
        if (heroEntity == null)
            return;

        if (!heroEntity.IsOnMap())
            return;

        if (!DisposableSingleton<InputManager>.instance.CollidesWithPathColliders(heroEntity.position2D))
            return;

        // Close consumables      
        DisposableSingleton<ConsumablesUIManager>.instance.consumablesFolderUIManager.UnselectAllButtons();

        // Un-dim the "select all" button
        DisposableSingleton<UIManager>.instance.selectAllHeroesButton.isDimmed = false;

        // determine if the hero was selected
        bool wasSelected = false;
        
        // With several heroes selected, the tap narrows the selection to this hero and counts as a
        // fresh selection; otherwise it checks whether this hero was already selected.
        if(DisposableSingleton<InputManager>.instance.selectedHeroes.Count > 1){
            DisposableSingleton<InputManager>.instance.UnSelectAllHeroesExcepThis(heroEntity);
        }else{
            wasSelected = DisposableSingleton<InputManager>.instance.IsHeroSelected(heroEntity);
        }
        
        if (wasSelected && DisposableSingleton<MiniGameManager>.instance.hasStarted)
        {
            // The skill is used in the "on double tap"

            // TUTORIAL!! only on wave3
            if (!TutorialState.IsDone
                && TutorialState.currentStep != TutorialState.Step.MissionB_ActivateSkill
                && TutorialState.currentStep != TutorialState.Step.MissionB_SecondWaveFinish
                && TutorialState.currentStep != TutorialState.Step.MissionB_SpawnMoreHeroes)
            {
                Log.Debug("Skill activation blocked for tutorial");
                return;
            }

            // A tap on the already selected hero spends a full bar to activate the skill; a
            // partial bar does nothing.
            if (isSkillBarFull)
            {
                skillBar = 0;
                ActivateConsumable();
                heroEntity.OnUnTap();
            }

        }
        else
        {
            if (!TutorialState.IsDone && TutorialState.currentStep == TutorialState.Step.MissionB_SelectHero)
            {
                Reporting.TutorialStep("VaderSelectedClick_portrait",
                                        37, string.Empty);
            }
            // An unselected hero is selected through its own OnTap.
            heroEntity.OnTap();       
        }
    }

    private void ActivateConsumable()
    {
        Log.Debug("HeroIconSelector OnDoubleTap");

        // Tutorial End!

        if (!TutorialState.IsDone && TutorialState.currentStep == TutorialState.Step.MissionB_ActivateSkill)
            TutorialState.Advance();

        // Activates this hero's skill through UIManager and records the use for mission reporting.
        DisposableSingleton<UIManager>.instance.OnActivateHeroSkill(this);
        var mm = DisposableSingleton<MiniGameManager>.instance;
        mm.reportGatherer.AddHeroSkillUsed(heroEntity.heroDM.id);
        Reporting.HeroUseSkill(heroInstance, DisposableSingleton<MissionController>.instance.wavesSpawned, mm.missionDM.id, mm.model.missionUid);
    }
    
    public void ApplyCoolDownReduction(float value, AmountType amountType)
    {
        // QUANTITY is in seconds and is converted to a bar fraction: 5 with cooldown 20 adds 0.25.
        // PERCENTAGE is added to the 0–1 bar as it is, so 0.25 adds a quarter.
        if (amountType == AmountType.QUANTITY) 
        {
            skillBar += value/cooldown;
        }else if (amountType == AmountType.PERCENTAGE) 
        {
            skillBar += value;
        }else{ 
            Log.Error("AMOUNT TYPE NOT SPECIFIED");
        }
    }
}
