/*
 * Second pre-battle screen, where hero slots show the current deck before the next step. Start
 * waits for online data, then takes the model from the scene transition or falls back to a fixed
 * first mission. For event missions it leaves the scene unless the event is active. Slots are then
 * filled from the profile deck, or all shown as event-locked when the challenge forbids heroes.
 * Slot taps go through ChangeHero to the gacha scene, and Next copies the model forward to the
 * third scene.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PreBattleSecondController : SceneController
{
    public CharacterSelectionSlot[] characters;
    public UIButton nextButton;

    protected Model model;

    private IEnumerator Start()
    {
        yield return StartCoroutine(Singleton<InitializationManager>.instance.WaitForOnline());

        // Check if coming from data or default
        model = SceneTransitionManager.CurrentSceneDM as Model;
        if (model == null)
        {
            // Fallback model used when no model was passed: fixed world and mission ids, with
            // difficulty and challenge level 1.
            model = new Model
                        {
                            world = ClientDataModel.current.worldsDM["C01W01"],
                            mission = ClientDataModel.current.missionsDM["C01W01M01"],
                            difficulty = 1,
                            challengeLevel = 1,
                            challengeTypesReport = new Dictionary<ChallengeDifficulty, string>()
                        };
        }

        bool heroesBlocked = false;
        if (model.isComingFromEvent)
        {
            SWTDEventDM swtdEventDM = Singleton<SWTDEventManager>.instance.currentEvent;
            // An event mission whose event is missing or not ACTIVE returns from the event and
            // ends Start, so no slots get configured.
            if (swtdEventDM == null || swtdEventDM.state != SWTDEventState.ACTIVE)
            {
                Singleton<SWTDEventManager>.instance.ReturnFromEvent();
                yield break;
            }
            // Started without a yield, so the day-end check runs alongside the rest of setup.
            StartCoroutine(Singleton<SWTDEventManager>.instance.CheckDayEndCoroutine());

            if (model.challengeDm != null)
            {
                // Any NoHeroesChallengeTypeDM on the chosen challenge blocks heroes. Missions that
                // are not from an event never reach this check.
                NoHeroesChallengeTypeDM noHeroType = model.challengeDm.GetChallengeTypeDM<NoHeroesChallengeTypeDM>();
                if (noHeroType != null)
                {
                    heroesBlocked = true;
                }
            }
        }

        if (heroesBlocked)
        { 
            UpdateNoHeroesChallengeUI();           
        }
        else
        {
            UpdateCharactersUI();

            // The unlocked-slot popup is shown only on the normal path, after the slots are drawn.
            if (MissionUtils.HasUnlockedHeroSlot())
            {
                MissionUtils.UpdateUnlockedHeroSlots();
                PopupManager.ShowPopup(PopupDataModel.Ok(Singleton<AppLocalization>.instance.Get("PreBattle_UnlockedSlot_Title"), Singleton<AppLocalization>.instance.Get("PreBattle_UnlockedSlot_Msg"), SceneRegistry.PopUpScene));
            }
        }
    }    

    public void UpdateNoHeroesChallengeUI()
    {
        // Next is enabled whatever the deck holds, unlike UpdateCharactersUI, where an empty deck
        // disables it.
        nextButton.isEnabled = true;

        for(int i = 0; i < characters.Length; i++)
        {
            characters[i].PlaceEventLockedView();
        }                
    }

    public virtual void UpdateCharactersUI()
    {
        // Get user profile
        UserProfile profile = Singleton<UserProfileManager>.instance.userProfile;

        // Check if deck is available
		List<HeroInstance> inDecks = new List<HeroInstance>(profile.currentDeck.Values);
        nextButton.isEnabled = inDecks.Count > 0;

        // Fill with in deck units
        int i;
        // The three loops share the index i, so each slot gets exactly one view. Example: 2 deck
        // heroes, 3 heroSlots and 5 slot objects give hero views in slots 0-1, an add view in slot
        // 2 and locked views in slots 3-4. Deck heroes beyond heroSlots are not shown. The world
        // id is empty when there is no model or world.
        for (i = 0; i < inDecks.Count && i < profile.heroSlots && i < characters.Length; i++)
        {
            characters[i].SetHero(inDecks[i], model != null && model.world != null ? model.world.id : string.Empty, false,  ChangeHero);
        }

        // Rest of items until heroSlots as available
        for (; i < profile.heroSlots && i < characters.Length; i++)
        {
            characters[i].PlaceAddView(ChangeHero);
        }

        // Rest of incative items
        for (; i < characters.Length; i++)
        {
            // Locked slots get UpdateCharactersUI as a second callback so the whole row can be
            // redrawn.
            characters[i].PlaceLockedView(ChangeHero, UpdateCharactersUI);
        }
    }

    public virtual void ChangeHero(HeroInstance heroInstance)
    {
        UserProfile userProfile = Singleton<UserProfileManager>.instance.userProfile;

        // Counts owned heroes on the player's current side. Heroes with no data model entry are
        // logged and skipped.
        int heroForceSideCount = 0;
        foreach (HeroInstance hero in userProfile.heroes.Values)
        {
            if (hero.heroDM == null)
            {
                Log.Error("Unable to change hero. Hero with id {0} doesn't exists in datamodel", hero.heroId);
                continue;
            }

            if (hero.heroDM.forceSide == userProfile.currentSide)
            {
                heroForceSideCount++;
            }
        }

        // A null hero with a deck already holding as many heroes as the side owns (for example 4
        // and 4) leaves nothing to add. In that case a popup offers the gacha shop instead.
        if (heroInstance == null && userProfile.currentDeck.Count == heroForceSideCount)
        {
            Action onGacha = () =>
            {
                GachaController.Model model = new GachaController.Model();
                model.type = GachaController.ModelType.GACHA_SHOP;
                SceneTransitionManager.PushToScene(SceneRegistry.GachaScene, model);
            };

            PopupDataModel popup = PopupDataModel.CancelOk(Singleton<AppLocalization>.instance.Get("PrebattleCharacter_CantAdd_Title"),
                                                           Singleton<AppLocalization>.instance.Get("PrebattleCharacter_CantAdd_Msg"),
                                                           onGacha,
                                                           null, 
                                                           SceneRegistry.PopUpScene);
            PopupManager.ShowPopup(popup);
            return;
        }

        // Otherwise the gacha scene opens in EQUIP mode with the tapped hero, which may be null.
        GachaController.Model gachaModel = new GachaController.Model();
        gachaModel.type = GachaController.ModelType.EQUIP;
        gachaModel.selectedHero = heroInstance;
        SceneTransitionManager.PushToScene(SceneRegistry.GachaScene, gachaModel);
    }
    
    public void OnNextButton()
    {
        // Builds a fresh model for the third scene. isComingFromEvent needs no copy because it is
        // derived from challengeDm and arenaDM.
        Model preBattleThirdModel = new Model
        {
            world = model.world,
            mission = model.mission,
            difficulty = model.difficulty,
            challengeDm = model.challengeDm,
            challengeLevel = model.challengeLevel,
            challengeBoost = model.challengeBoost,
            challengeTypesReport = model.challengeTypesReport,
            arenaDM = model.arenaDM,
            epBoostUsed = model.epBoostUsed,
        };

        SceneTransitionManager.PushToScene(SceneRegistry.PreBattleThirdScene, preBattleThirdModel);
    }

    public new class Model : PreBattleFirstController.Model
    {
        public int difficulty;
        public ChallengeDM challengeDm;              // Contains the selected challenge ( Only for event missions)
        public int challengeLevel;
        public bool challengeBoost;
        public Dictionary<ChallengeDifficulty, string> challengeTypesReport;
        public bool isComingFromEvent { get { return (challengeDm != null || arenaDM != null); } }  //C oming from Challenge system OR Arena System
        public ArenaDM arenaDM;					 // Contains the selected challenge and a reference to the arenaDM
        public int epBoostUsed;
    }
}
