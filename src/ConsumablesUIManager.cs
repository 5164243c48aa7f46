/*
 * Builds and animates the in-battle consumables folder. Init creates one button per consumable
 * from the store list, or a single fixed one during the tutorial. It stacks the buttons at the
 * container origin and enables or disables the folder. OnClick goes through Toggle, which kills
 * any running folder tweens and then runs Expand or Collapse to fan the buttons out to the right
 * or pull them back while rotating the arrow and folder. Each button calls back into OpenShop,
 * whose purchase callback refreshes the matching button. StartConsumableEffect flies particle
 * prefabs from a pressed button along a waypoint path to the hero icons or the defense point
 * marker.
 */
using System;
using UnityEngine;
using System.Collections.Generic;



/// <summary>
/// Controls the diffrent UI elements that react to consumable related events
/// </summary>
public class ConsumablesUIManager : DisposableSingleton<ConsumablesUIManager>
{

    // Particle effects
    public GameObject skillRefillEffectPrefab;
    public GameObject extraDefensePointsEffectPrefab;
    public Transform extraDefensePointsFinalPosition;
    public Transform effectContainer;
    /// <summary>
    /// Seconds each particle takes to travel its whole waypoint path.
    /// </summary>
    public float effectDuration;
    /// <summary>
    /// World-space waypoints the particles pass through before their final point, which getPath
    /// appends; their positions are read when each particle's asset finishes loading.
    /// </summary>
    public List<Transform> skillRefillEffectPath;
    public List<Transform> extraDefensePointsPath;

    // Animation variables
    private const float animationFolderDuration = 0.1f;
    /// <summary>
    /// Fraction of the folder duration that Collapse waits before rotating the folder and moving
    /// the buttons; 0.1 × 0.8 gives 0.08 s.
    /// </summary>
    private const float animationFolderDurationDelayFactor = 0.8f;
    private const float animationDuration = 0.14f;
    private const float animationDelayDuration = 0.05F;

    // Animation related stuff
    private const float separationCollapse = 7;
    private const float separationExpanded = 78; // the scaled spacing of the billboards. 52 + 52*0.5f

    public GameObject consumablesButtonPrefab;

    /// <summary>
    /// Starts true to match the 90° arrow angle set in Init and the stacked buttons from AddButton;
    /// Toggle flips it after each animation starts.
    /// </summary>
    bool collapsed = true;

    public GameObject arrowGameObject;

    public Transform buttonsContainer;

    /// <summary>
    /// Every tween started by Expand or Collapse, kept so the next Toggle can kill them before
    /// starting the opposite ones.
    /// </summary>
    private List<Holoville.HOTween.Tweener> toggleTweenerList = new List<Holoville.HOTween.Tweener>();

    /// <summary>
    /// Buttons in creation order; the index sets each button's expanded x offset and its collapse
    /// delay.
    /// </summary>
    private List<ConsumableButtonBehaviour> buttonTransformList = new List<ConsumableButtonBehaviour>();

    public ConsumablesFolderUIManager consumablesFolderUIManager;

    public UIEventTrigger folderButton;

    public void Init()
    {
        // Uses the collapsed arrow angle that Collapse also tweens to, because the folder starts
        // collapsed.
        arrowGameObject.transform.localRotation = Quaternion.Euler(Vector3.up * 90);

        // Add buttons to consumables folder 
        if (TutorialState.IsDone)
        {
            GeneralConfigDM config = ClientDataModel.current.generalConfigDM;
            List<ConsumableDM> consumables = new List<ConsumableDM>();
            // In an arena event the fortify-base consumable is left out. Outside one, the
            // proton-torpedo consumable is left out. In the arena, the orbital-bombardment entry
            // gets no button but lends its store index to the torpedoes.
            bool isArena = DisposableSingleton<MiniGameManager>.instance.IsPlayingEventOfType(SWTDEventType.ARENA);

            // Fallback slot for the torpedoes when no orbital-bombardment data is found.
            int orbBombIndex = 1;
            foreach (var consumableId in ClientDataModel.current.consumablesStoreItems.Keys)
            {
                if (isArena && consumableId == config.fortifyBaseConsumableId)
                    continue;
                if (!isArena && consumableId == config.protonTorpedoesConsumableId)
                    continue;

                ConsumableDM consumableDm;
                // Ids with no ConsumableDM are skipped without a log.
                if (ClientDataModel.current.consumablesDM.TryGetValue(consumableId, out consumableDm))
                {
                    if (isArena && consumableId == config.orbitalBombardmentConsumableId)
                        orbBombIndex = consumableDm.storeIndex;
                    else
                        consumables.Add(consumableDm);
                }
            }

            // Sorts ascending by store index, with the torpedoes taking the captured orbital slot;
            // e.g. orbital at storeIndex 3 and the others at 1, 2 and 4 puts the torpedoes third.
            consumables.Sort((a, b) =>
            {
                int aIndex = a.id == config.protonTorpedoesConsumableId ? orbBombIndex : a.storeIndex;
                int bIndex = b.id == config.protonTorpedoesConsumableId ? orbBombIndex : b.storeIndex;
                return aIndex - bIndex;
            });

            foreach (var consumable in consumables)
                AddButton(consumable);
        }
        else
        {
            // The tutorial shows only the consumable with this fixed id, stocked with one and with
            // its cooldown restarted.
            ConsumableButtonBehaviour cbb = AddButton(ClientDataModel.current.consumablesDM["AB001"]);
            cbb.quantity = 1;
            cbb.RestartCooldown();
        }

        // Only a challenge carrying a NoConsumablesChallengeTypeDM disables the folder; no
        // challenge leaves it usable.
        bool noConsumablesChallenge = false;
        if (DisposableSingleton<MiniGameManager>.instance.model.challengeDm != null && DisposableSingleton<MiniGameManager>.instance.model.challengeDm.GetChallengeTypeDM<NoConsumablesChallengeTypeDM>() != null)
        {
            noConsumablesChallenge = true;
        }

        consumablesFolderUIManager.Init(noConsumablesChallenge);
        consumablesFolderUIManager.UnselectAllButtons();

        // Folder is not clickable in a no-consumables challenge
        folderButton.collider.enabled = !noConsumablesChallenge;
    }

    /// <summary>
    /// Returns the current world positions of the chosen waypoint list followed by end; e.g. two
    /// waypoints and a hero icon give a three-point path.
    /// </summary>
    private Vector3[] getPath(Vector3 end, bool isSkillRefillEffect)
    {
        List<Transform> path = isSkillRefillEffect ? skillRefillEffectPath : extraDefensePointsPath;
        List<Vector3> result = new List<Vector3>();
        result.AddRange(path.ConvertAll((Transform point) =>
        {
            return point.position;
        }));
        result.Add(end);
        return result.ToArray();
    }

    public void StartConsumableEffect(ConsumableButtonBehaviour cbb)
    {
        Log.Debug("StartConsumableEffect");
        // Moves the shared parent of the particles to the pressed button.
        effectContainer.transform.position = cbb.transform.position;
        Log.Debug("cbb:{0}", cbb);
        Log.Debug("cbb.datamodel:{0}", cbb.datamodel);
        Log.Debug("cbb.datamodel.skillDM:{0}", cbb.datamodel.skillDM);
        Log.Debug("cbb.datamodel.skillDM.scope:{0}", cbb.datamodel.skillDM.scope);

        // Stays null for skills that neither change skill energy nor target the lives value, which
        // ends the method with no effect.
        GameObject prefab = null;
        List<Vector3> finalPositions = null;
        bool isSkillRefillEffect = false;

        // Define which particles to use
        if (cbb.datamodel.skillDM.effectList.Find((effectDM) => effectDM.effectType == EffectType.MODIFY_SKILL_ENERGY) != null)
        {
            // A skill with a MODIFY_SKILL_ENERGY effect sends one particle to every hero icon;
            // otherwise a lives-scope skill sends a single one to the defense marker.
            prefab = skillRefillEffectPrefab;
            finalPositions = new List<Vector3>();
            isSkillRefillEffect = true;
            // get all heroIconSelector positions for effect
            foreach (var his in DisposableSingleton<UIManager>.instance.heroIconSelectorUIManager.heroIconSelectorDictionary.Values)
            {
                finalPositions.Add(his.transform.position);
            }
        }
        else if (cbb.datamodel.skillDM.scope != null 
                            && cbb.datamodel.skillDM.scope.skillScopeType == SkillScopeType.MINIGAME_VALUE_LIVES)
        {
            prefab = extraDefensePointsEffectPrefab;
            finalPositions = new List<Vector3>();
            finalPositions.Add(extraDefensePointsFinalPosition.position);
        }

        if (prefab == null)
            return;

        // Show particles
        for (int i = 0; i < finalPositions.Count; i++)
        {
            // Copies the loop counter so each load callback reads its own target; the lambdas
            // would otherwise all share i and see its final value.
            int index = i;
            Singleton<AssetFactory>.instance.LoadAsset(new AssetFactory.AssetFactoryParams
            {
                parent = effectContainer,
                prefabGameObject = prefab
            }, (prefabProxy) =>
            {   
                // Runs when the asset is ready and tweens the instance linearly along the
                // waypoints to its target over effectDuration seconds.
                Holoville.HOTween.HOTween.To(prefabProxy.transform, effectDuration, new Holoville.HOTween.TweenParms()
                    .Prop("position", new Holoville.HOTween.Plugins.PlugVector3Path(getPath(finalPositions[index], isSkillRefillEffect), Holoville.HOTween.EaseType.Linear)));
            });
        }
    }

    void OpenShop(string id)
    {
        if (string.IsNullOrEmpty(id))
        {
            return;
        }
        // Game time stays paused while the pre-battle shop is open; the popup's close callback and
        // AfterPurchaseAaction both resume it.
        Singleton<MiniGameRealTime>.instance.PauseTime();
        PopupManager.ShowPopup(PopupDataModel.PreBattleShop(id, AfterPurchaseAaction, Singleton<MiniGameRealTime>.instance.ResumeTime, SceneRegistry.PreBattleShopPopUpScene));
    }

    private void AfterPurchaseAaction(string consumableId)
    {
        Singleton<MiniGameRealTime>.instance.ResumeTime();
        ConsumableDM consDM ;
        // Swaps the button's data for the stored ConsumableDM of that id and ends its cooldown;
        // unknown ids, or ids with no button, are only logged.
        if (ClientDataModel.current.consumablesDM.TryGetValue(consumableId, out consDM))
        {
            var cbb = buttonTransformList.Find((item) => item.datamodel.id == consDM.id);
            if (cbb != null)
            {
                cbb.datamodel = consDM;
                cbb.CancelCooldown();
            }
            else
                Log.Error("ConsumablesUIManager: No ConsumableButtonBehaviour found for consumable id {0} ", consumableId);
         }
        else
            Log.Error("ConsumablesUIManager: No consumable DM found for consumable id {0} ", consumableId);
    }


    private ConsumableButtonBehaviour AddButton(ConsumableDM datamodel)
    {
        // Every existing button is snapped back to the container origin, the collapsed layout,
        // before the new one joins the stack.
        foreach (var buttonTransform in buttonTransformList)
        {
            buttonTransform.transform.localPosition = Vector3.zero;
        }

        GameObject consumablesButton = Instantiate(consumablesButtonPrefab) as GameObject;
        // Appends the consumable id in brackets to the clone's name.
        consumablesButton.name = string.Format("{0}[{1}]", consumablesButton.name, datamodel.id);
        // Parenting before resetting local position and scale puts the button at the container
        // origin at unit scale.
        consumablesButton.transform.parent = buttonsContainer;
        consumablesButton.transform.localPosition = Vector3.zero;
        consumablesButton.transform.localScale = Vector3.one;
        ConsumableButtonBehaviour cbb = consumablesButton.GetComponent<ConsumableButtonBehaviour>();
        cbb.datamodel = datamodel;

        // In arena events the orbital and ion bombardment consumables are pointed at the arena's
        // own skill ids, written onto the datamodel itself.
        if (DisposableSingleton<MiniGameManager>.instance.IsPlayingEventOfType(SWTDEventType.ARENA))
        {
            if (cbb.datamodel.id.Equals(ClientDataModel.current.generalConfigDM.orbitalBombardmentConsumableId))
            {
                cbb.datamodel.skillId = ClientDataModel.current.arenaControlVarsDM.orbitalBombardmentSkillId;
            }
            else if (cbb.datamodel.id.Equals(ClientDataModel.current.generalConfigDM.ionBombardmentConsumableId))
            {
                cbb.datamodel.skillId = ClientDataModel.current.arenaControlVarsDM.ionBombardmentSkillId;
            }
        }

        // Buttons start unclickable because they start stacked; Expand enables the colliders and
        // Collapse disables them.
        cbb.collider.enabled = false;
        cbb.openShopAction = OpenShop;

        // List order is creation order, which after Init is the sorted store order.
        buttonTransformList.Add(cbb);
        
        //The buttons will have their own Cooldown (NGUI)
        consumablesFolderUIManager.addCooldownBar(cbb);

        return cbb;
    }

    public void OnClick()
    {
        // During the tutorial, a click at the use-support-card step advances the tutorial and
        // still toggles, while a click at the confirm step is swallowed.
        if (!TutorialState.IsDone)
        {
            if (TutorialState.currentStep == TutorialState.Step.MissionA_UseSupportCard)
                TutorialState.Advance();
            else if (TutorialState.currentStep == TutorialState.Step.MissionA_ConfirmUseSupportCard)
            {
                Log.Debug("ConsumablesUIManager: OnClick blocked for tutorial");
                return;
            }
        }
        Toggle();
    }

    private void KillToggleAnimations()
    {
        // Stops every tween from the previous toggle, so a quick second click starts from the
        // current poses instead of competing with the old tweens.
        foreach (Holoville.HOTween.Tweener tween in toggleTweenerList)
        {
            tween.Kill();
        }
        toggleTweenerList.Clear();
    }

    public void Toggle()
    {
        KillToggleAnimations();

        if (collapsed)
            Expand();
        else
            Collapse();

        // The flag flips after the animation is started, so Expand runs when it was true.
        collapsed = !collapsed;
    }

    private void Collapse()
    {
        consumablesFolderUIManager.UnselectAllButtons();

        // Collapse turns the arrow back to 90° over 0.1 s and turns the folder to 0 after 0.08 s.
        // Each button slides home after 0.08 + 0.05 × index s; e.g. the third button starts at
        // 0.18 s and ends at 0.32 s.
        Holoville.HOTween.Tweener tweener = Holoville.HOTween.HOTween.To(arrowGameObject.transform, animationFolderDuration, new Holoville.HOTween.TweenParms()
            .Prop("localRotation", Quaternion.Euler(Vector3.up * 90))
            .Ease(Holoville.HOTween.EaseType.EaseOutCubic));

        toggleTweenerList.Add(tweener);


        tweener = Holoville.HOTween.HOTween.To(consumablesFolderUIManager.transform, animationFolderDuration, new Holoville.HOTween.TweenParms()
            .Prop("localRotation", Quaternion.Euler(Vector3.up * 0))
                .Ease(Holoville.HOTween.EaseType.EaseInCubic)
                .Delay(animationFolderDuration * animationFolderDurationDelayFactor));

        toggleTweenerList.Add(tweener);

        for (int i = 0; i < buttonTransformList.Count; i++)
        {
            Transform buttonTransform = buttonTransformList[i].transform;
            // Colliders go off at once, not when the slide ends.
            buttonTransformList[i].collider.enabled = false;

            tweener = Holoville.HOTween.HOTween.To(buttonTransform, animationDuration, new Holoville.HOTween.TweenParms()
                .Prop("localPosition", Vector3.zero)
                .Delay(animationFolderDuration * animationFolderDurationDelayFactor + (animationDelayDuration * i)));

            toggleTweenerList.Add(tweener);
        }
    }

    private void Expand()
    {
        // Expand turns the arrow to 0 after 0.28 s (twice the button duration) and the folder to
        // -90 after 0.2 s, so the buttons move out first.
        Holoville.HOTween.Tweener tweener = Holoville.HOTween.HOTween.To(arrowGameObject.transform, animationFolderDuration, new Holoville.HOTween.TweenParms()
            .Prop("localRotation", Quaternion.Euler(Vector3.up * 0))
                .Ease(Holoville.HOTween.EaseType.EaseInCubic)
                .Delay(animationDuration * 2));

        toggleTweenerList.Add(tweener);

        tweener = Holoville.HOTween.HOTween.To(consumablesFolderUIManager.transform, animationFolderDuration, new Holoville.HOTween.TweenParms()
            .Prop("localRotation", Quaternion.Euler(Vector3.up * (-90)))
                .Ease(Holoville.HOTween.EaseType.EaseOutCubic)
                .Delay(animationFolderDuration * 2));

        toggleTweenerList.Add(tweener);

        for (int i = 0; i < buttonTransformList.Count; i++)
        {
            Transform buttonTransform = buttonTransformList[i].transform;
            buttonTransformList[i].collider.enabled = true;
            // Button i goes to x = 78 × (i + 1), e.g. 78, 156, 234, starting 0.05 × i s later with
            // an overshooting ease.
            tweener = Holoville.HOTween.HOTween.To(buttonTransform, animationDuration, new Holoville.HOTween.TweenParms()
                .Prop("localPosition", Vector3.right * separationExpanded * (i + 1))
                .Ease(Holoville.HOTween.EaseType.EaseOutBack)
                .Delay(animationDelayDuration * i));
            toggleTweenerList.Add(tweener);
        }
    }
}
