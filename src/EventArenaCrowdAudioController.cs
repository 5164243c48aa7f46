/*
 * Plays arena crowd audio: a looping ambience while an unpaused, unfinished mission runs, plus
 * one-shot sounds for each wave's spawn, hero deaths and frenzy activation. Initialize resolves
 * the sound data and subscribes to mission start and wave spawns. OnMissionStart adds the
 * hero-counter, frenzy and time-scale hooks and then unhooks itself. End removes these
 * subscriptions and stops the loop.
 */
using UnityEngine;
using Holoville.HOTween;

public class EventArenaCrowdAudioController : DisposableSingleton<EventArenaCrowdAudioController>, IEventArenaBaseController
{
    AudioClip defaultSfx;
    AudioManager.RepeatingSfx repeatingSfx;
    AssetScreenDM waveStartSoundDM;
    SoundAssetDM heroDeathSoundDM;
    SoundAssetDM frenzySoundDM;
    int heroesCount;

    public void Initialize()
    {

       

        var arenaControlVarsDM = ClientDataModel.current.arenaControlVarsDM;

		var generalSoundDM = ClientDataModel.current.generalSoundsDM.TryGetValue(arenaControlVarsDM.crowdSfx);
        if (generalSoundDM != null)
        {
            var soundDM = new SoundAssetDM(){ soundAssetName = generalSoundDM.assetName, soundAssetBundleId = generalSoundDM.bundleId };
			// Loading is asynchronous, so the clip may arrive before or after mission start.
			// UpdateDefaultSfx ignores it until the mission starts, and OnMissionStart calls it
			// again.
			Singleton<AudioFactory>.instance.LoadAudioAsset(new AudioFactory.SoundAssetFactoryParams{ soundAssetDM = soundDM }, (soundProxy) => {
                if (soundProxy == null) 
                {
                    Log.Warning("EventArenaCrowdAudioController: Could not load sound: AssetName {0}, BundleId {1}", soundDM.soundAssetName, soundDM.soundAssetBundleId);
                    return;
                }

                defaultSfx = soundProxy.audioClip;
                UpdateDefaultSfx();
            });
        }

        // The wave-start sound is a general asset, which OnWaveStart instantiates under this
        // transform through AssetFactory, rather than a sound entry.
        waveStartSoundDM = ClientDataModel.current.generalAssetsDM.TryGetValue(arenaControlVarsDM.crowdWaveStartSfx);

		generalSoundDM = ClientDataModel.current.generalSoundsDM.TryGetValue(arenaControlVarsDM.crowdHeroDeathSfx);
        if (generalSoundDM != null)
        {
            heroDeathSoundDM = new SoundAssetDM(){ soundAssetName = generalSoundDM.assetName, soundAssetBundleId = generalSoundDM.bundleId };
        }

		generalSoundDM = ClientDataModel.current.generalSoundsDM.TryGetValue(arenaControlVarsDM.crowdFrenzySfx);
        if (generalSoundDM != null) {
            frenzySoundDM = new SoundAssetDM(){ soundAssetName = generalSoundDM.assetName, soundAssetBundleId = generalSoundDM.bundleId };
        }

        EventArenaMissionController.instance.onMissionStarted += OnMissionStart;

        foreach (var wave in MissionController.instance.waves) {
            wave.onWaveSpawned += OnWaveStart;
        }
    }

    public void End()
    {
        foreach (var wave in MissionController.instance.waves)
        {
            wave.onWaveSpawned -= OnWaveStart;
        }

        EntityFactory.instance.onHeroesCounterUpdated -= OnHeroesCounterUpdate;

        UIManager.instance.arenaEventStuff.frenzyBarController.onActivate -= OnFrenzy;

        MiniGameRealTime.instance.RemoveTimeScaleChangeReceiver(GetInstanceID());   

        if (repeatingSfx != null)
            repeatingSfx.Stop(0f);
        
    }

    void OnMissionStart()
    {
        UpdateDefaultSfx();

		// The counter is captured before subscribing so that the first update can be compared
		// against the right baseline.
		heroesCount = EntityFactory.instance.heroesCounter;
        EntityFactory.instance.onHeroesCounterUpdated += OnHeroesCounterUpdate;

        UIManager.instance.arenaEventStuff.frenzyBarController.onActivate += OnFrenzy;
        MiniGameRealTime.instance.AddTimeScaleChangeReceiver(GetInstanceID(), OnPause);

        // Removing the handler stops any later mission-start event from adding the subscriptions a
        // second time.
        EventArenaMissionController.instance.onMissionStarted -= OnMissionStart;
    }

    void OnWaveStart(Wave wave)
    {
        // Each wave unsubscribes on its first spawn, so each wave plays the sound at most once.
        wave.onWaveSpawned -= OnWaveStart;

        if (waveStartSoundDM == null) {
            Log.Warning("waveStart sound wasn't found... GeneralAsset: {0}", ClientDataModel.current.arenaControlVarsDM.crowdWaveStartSfx);
            return;
        }

        AssetFactory.instance.LoadAsset(new AssetFactory.AssetFactoryParams{assetName = waveStartSoundDM.assetName, bundleId = waveStartSoundDM.bundleId, parent = transform});
    }

    void OnHeroesCounterUpdate(int count)
    {
        // Only a drop plays the sound: going from 3 to 2 plays the death cue, while 2 to 3 just
        // updates the stored count.
        if (count < heroesCount)
        {
            Singleton<AudioFactory>.instance.LoadAndPLayAudio(heroDeathSoundDM);
        }

        heroesCount = count;
    }

    void OnFrenzy(bool active)
    {
        if (!active) return;

        Singleton<AudioFactory>.instance.LoadAndPLayAudio(frenzySoundDM);
    }

    /// <summary>
    /// The new time value is ignored; any time-scale change just re-evaluates whether the loop
    /// should be playing.
    /// </summary>
    void OnPause(float time) { 
        UpdateDefaultSfx();
    }

    void UpdateDefaultSfx() {
        if (!EventArenaMissionController.instance.missionStarted) {
            return;
        }

        if (MissionController.instance.missionFinished) return;

        // Pausing stops the loop and clears the reference, so resuming starts a new repeating sfx
        // instead of reusing the stopped one.
        if (!MiniGameRealTime.instance.isInPause)  {
            if (repeatingSfx == null && defaultSfx != null) {
                repeatingSfx = AudioManager.instance.PlayRepeatingSfx(defaultSfx);
            }
        } else if (repeatingSfx != null) {
            repeatingSfx.Stop();
            repeatingSfx = null;
        }
    }
	/// <summary>
	/// End also removes this receiver, so the removal runs on either path.
	/// </summary>
	protected override void OnDestroy ()
	{
		MiniGameRealTime.instance.RemoveTimeScaleChangeReceiver(GetInstanceID());
		base.OnDestroy ();
	}
}
