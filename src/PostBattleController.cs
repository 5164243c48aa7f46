/*
 * Shows the XP gained after a battle: each hero from the pre-battle snapshot is paired with its
 * current profile copy and passed to a result slot. Start picks the regular or arena layout,
 * configures the slots and subscribes to the end of the scene transition. When the transition
 * ends, every slot animates while a repeating XP bar sound plays, and the sound stops once all
 * slots report back. The Next and Back buttons choose the following scene from the model's flags
 * and the mission result.
 */
using System.Collections.Generic;
using UnityEngine;

public class PostBattleController
    : SceneController
{
    private Model model;

    public GameObject characterSlotsContainer;
    public PostBattleSlotController[] characterSlots;
    public PostBattleSlotController towerSlot;
    public PostBattleTowerProxy[] towerProxies;
    public AudioClip xpBarSfx;
    public GameObject bonusXpContainer;
    public UILabel bonusXpLabel;
    public GameObject arenaCharacterSlotsContainer;
    public PostBattleSlotController[] arenaCharacterSlots;
    public bool arenaDebug = false;

    /// <summary>
    /// Kept so OnDestroy can stop the repeating sound if the scene closes before every slot
    /// finishes.
    /// </summary>
    private AudioManager.RepeatingSfx sfx;
    private bool isPlayingArena = false;

    public class Model : SceneModel
    {
        public MissionResult missionResult;
        public bool isPlayingEvent;
        public List<HeroInstance> oldHeroes;
        public ForceSideTowers oldTowers;
        public WorldDM worldToReturn;
        public MissionDM lastMission;
        public float firstWinMultiplier = 1;
        public int bonusXp;
        public bool showLeaderboard;
        public int oldRankPosition;
        public RewardItem rouletteReward;
        public string rouletteRewardSetId;
    }

    private System.Collections.IEnumerator Start()
    {
        yield return StartCoroutine(Singleton<InitializationManager>.instance.WaitForOnline());

        var profile = Singleton<UserProfileManager>.instance.userProfile;
        var currentTowers = profile.towers[profile.currentSide];

        model = SceneTransitionManager.CurrentSceneDM as Model;

        // With no passed data, the old heroes come from the current deck itself, the world is a
        // fixed id and the arena flag comes from the inspector; bonusXp stays 0 and the first-win
        // multiplier 1.
        if (model == null)
        {
            model = new Model
            {
                oldHeroes = new List<HeroInstance>(profile.currentDeck.Values),
                oldTowers = currentTowers,
                worldToReturn = ClientDataModel.current.worldsDM["C01W01"],
                isPlayingEvent = arenaDebug
            };
        }

        bonusXpLabel.SetLocalizationParameters(model.bonusXp);

        // The arena layout needs both the model's event flag and the arena XP feature; otherwise
        // the regular layout is used.
        isPlayingArena = model.isPlayingEvent
                         && ClientDataModel.current.IsFeatureEnabled(FeatureType.ARENA_EVENT_XP);

        characterSlotsContainer.SetActive(!isPlayingArena);
        towerSlot.gameObject.SetActive(!isPlayingArena);
        arenaCharacterSlotsContainer.SetActive(isPlayingArena);

        // Shared index: the first loop fills slots while both heroes and slots remain, and the
        // second empties the rest. With 3 old heroes and 5 slots, slots 0 to 2 get heroes and
        // slots 3 and 4 get Configure() with no data.
        int i = 0;
        if (isPlayingArena)
        {
            for (; i < model.oldHeroes.Count && i < arenaCharacterSlots.Length; i++)
            {
                var old = model.oldHeroes[i];
                HeroInstance h = null;
                // The updated hero is looked up by id; if it is missing, the old snapshot stands
                // in for both values.
                profile.currentArenaDeck.TryGetValue(old.id, out h);

                arenaCharacterSlots[i].Configure(old, h != null ? h : old, model.firstWinMultiplier);
            }
            for (; i < arenaCharacterSlots.Length; i++)
            {
                arenaCharacterSlots[i].Configure();
            }
        }
        else
        {
            for (; i < model.oldHeroes.Count && i < characterSlots.Length; i++)
            {
                var old = model.oldHeroes[i];
                HeroInstance h = null;
                profile.currentDeck.TryGetValue(old.id, out h);

                characterSlots[i].Configure(old, h != null ? h : old, model.firstWinMultiplier);
            }
            for (; i < characterSlots.Length; i++)
            {
                characterSlots[i].Configure();
            }

            towerSlot.Configure(model.oldTowers, currentTowers, model.firstWinMultiplier);

            foreach (var p in towerProxies)
            {
                // Each proxy gets the base tower data for its own class and the faction of the
                // world being returned to.
                p.Configure(ClientDataModel.current.baseTowers[p.towerClass], model.worldToReturn.faction);
            }
        }

        // Slot animations wait for the transition to finish; OnDestroy removes this handler.
        SceneTransitionManager.TransitionInDone += OnTransitionIn;
    }

    private void OnDestroy()
    {
        if (sfx != null && sfx.isPlaying)
        {
            sfx.Stop(0);
            sfx = null;
        }

        SceneTransitionManager.TransitionInDone -= OnTransitionIn;
    }

    private void OnTransitionIn()
    {
        StartCoroutine(OnTransitionInCoroutine());
    }

    private System.Collections.IEnumerator OnTransitionInCoroutine()
    {
        var ready = 0;
        // One ready call is expected per slot, plus one for the tower slot in regular mode, so 4
        // character slots give a goal of 5. Every slot in the array is started, empty ones
        // included.
        var goal = !isPlayingArena ? characterSlots.Length + 1 : arenaCharacterSlots.Length;

        if (isPlayingArena)
        {
            foreach (var slot in arenaCharacterSlots)
            {
                // The local function captures ready, so every callback increments the same counter
                // that the wait loop below reads.
                void OnReady() { ready++; }
                StartCoroutine(slot.ShowAnimation(OnReady));
            }
        }
        else
        {
            foreach (var slot in characterSlots)
            {
                void OnReady() { ready++; }
                StartCoroutine(slot.ShowAnimation(OnReady));
            }

            StartCoroutine(towerSlot.ShowAnimation(() => { ready++; }));
        }

        bonusXpContainer.SetActive(model.bonusXp > 0);

        sfx = Singleton<AudioManager>.instance.PlayRepeatingSfx(xpBarSfx);

        // Polls once per frame until every slot has reported, then stops the sound.
        while (ready < goal)
        {
            yield return null;
        }

        sfx.Stop(0);
        sfx = null;
    }

    public override void OnBackButton()
    {
        OnNextButton();
    }

    public void OnNextButton()
    {
        // The leaderboard takes priority; its scene gets a new model holding only the world,
        // mission, flag and old rank.
        if (model.showLeaderboard)
        {
            SceneTransitionManager.PushToScene(SceneRegistry.PostBattleLeaderboardScene,
                                               new Model
                                               {
                                                   worldToReturn = model.worldToReturn,
                                                   lastMission = model.lastMission,
                                                   showLeaderboard = model.showLeaderboard,
                                                   oldRankPosition = model.oldRankPosition
                                               });
        }
        else if (isPlayingArena)
        {
            // A lost arena battle opens the arena help scene; any other result returns to the
            // event board.
            if (model.missionResult == MissionResult.LOSE)
            {
                SceneTransitionManager.PushToScene(SceneRegistry.ArenaPostBattleHelpScene, null, false);
            }
            else
            {
                Singleton<SWTDEventManager>.instance.ReturnToBoard();
            }
        }
        else if (Singleton<UserProfileManager>.instance.IsPlanetRecentlyUnlocked())
        {
            SceneTransitionManager.PopToScene(SceneRegistry.PlanetSelectionScene, new SceneModel());
        }
        else
        {
            SceneTransitionManager.PopToScene(SceneRegistry.StageSelectionScene,
                                              new StageSelectionController.Model
                                              {
                                                  worldDM = model.worldToReturn,
                                                  fromMinigame = true
                                              });
        }
    }
}
