/*
 * Drives the arena mission. Initialize starts every IEventArenaBaseController that
 * GetInterfacesInChildren returns for this object, deposits the starting scraps and records the
 * bracket, and those same components are ended when the minigame finishes. Setting missionStarted
 * to true raises onMissionStarted, which the other arena controllers use to begin their work.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

public class EventArenaMissionController : DisposableSingleton<EventArenaMissionController>
{
    private List<IEventArenaBaseController> arenaComponents;
    public event Action onMissionStarted;
    private bool _missionStarted;
    public bool missionStarted
    {
        get
        {
            return _missionStarted;
        }
        set
        {
            _missionStarted = value;
            Log.Debug("Arena MissionStarted: {0}", _missionStarted);
            // Assigning false only logs, while every true assignment raises the event again.
            if (value && onMissionStarted != null)
                onMissionStarted();
        }
    }
    public Bracket currentBracket { get; private set; }

    public void Initialize()
    {
        arenaComponents = this.gameObject.GetInterfacesInChildren<IEventArenaBaseController>();
        if (arenaComponents != null || arenaComponents.Count > 0)
        {
            for (int i = 0, len = arenaComponents.Count; i < len; i++)
            {
                arenaComponents[i].Initialize();
            }
        }
        EntityFactory.instance.onHeroesCounterUpdated += HandleOnHeroesCounterUpdated;
        Wallet.instance.Deposit(ClientDataModel.current.arenaControlVarsDM.arenaInitialScrapsAmount);

        MiniGameManager.instance.onMinigameFinished += HandleonMinigameFinished;
        // currentBracket is set only here, so readers such as the crowd controller need Initialize
        // to have run first.
        currentBracket = MiniGameManager.instance.model.arenaDm.currentBracket;
    }

    private void HandleOnHeroesCounterUpdated(int currentCount)
    {
        // When the last hero is gone the mission ends: a win if a special wave was created, which
        // is then marked as escaped, and a loss otherwise.
        if (currentCount <= 0)
        {
            if (MiniGameManager.instance.specialWaveManager != null && MiniGameManager.instance.specialWaveManager.wasSpecialWaveCreated)
            {
                MiniGameManager.instance.specialWaveManager.didSpecialWaveEscaped = true;
                MiniGameManager.instance.GameFinished(MissionResult.WIN);
            }
            else
            {
                MiniGameManager.instance.GameFinished(MissionResult.LOSE);
            }
        }
    }

    private void HandleonMinigameFinished()
    {
        if (arenaComponents != null)
        {
            for (int i = 0, len = arenaComponents.Count; i < len; i++)
            {
                arenaComponents[i].End();
            }
        }
    }
}
