/*
 * Shows only the crowd tiers that match the arena's current bracket. Once the rule book exists,
 * the mission intro selects the intro and in-game containers for that bracket, and the intro
 * containers are hidden when the mission starts. At each normal wave spawn, every crowd member in
 * the active in-game tiers plays its stand animation. Initialize must run before OnWaveStart and
 * before the mission starts, because both read the active lists it creates.
 */
using UnityEngine;
using System;

using System.Collections;
using System.Collections.Generic;

public class EventArenaCrowdController : MonoBehaviour
{

    [Serializable]
    public struct TierDefinition
    {
        public Bracket bracket;
        public GameObject container;

        public CrowdGuyController[] crowdGuys;
    }

    public TierDefinition[] introTiersConfig;
    public TierDefinition[] inGameTiersConfig;

    private List<TierDefinition> activeIntroTiersConfig;
    private List<TierDefinition> activeInGameTiersConfig;

    private IEnumerator Start()
    {
        // The rule book is polled once per frame because both subscriptions below need it to
        // exist.
        while (MiniGameManager.instance.ruleBook == null)
            yield return null;

        MiniGameManager.instance.ruleBook.onPlayMissionIntro += Initialize;
        MiniGameManager.instance.ruleBook.onNormalWaveSpawn += OnWaveStart;
    }

    public void Initialize()
    {
        EventArenaMissionController.instance.onMissionStarted += HandleonMissionStarted;
        activeIntroTiersConfig = new List<TierDefinition>();
        activeInGameTiersConfig = new List<TierDefinition>();

        Bracket currentBracket = EventArenaMissionController.instance.currentBracket;

        for (int i = 0, len = introTiersConfig.Length; i < len; i++)
        {
            if (introTiersConfig[i].bracket == currentBracket)
            {
                introTiersConfig[i].container.SetActive(true);
                // Writing through the array index updates the stored struct itself. TierDefinition
                // is a value type, so the copy added to the active list on the next line must come
                // after this step to carry the crowd members, inactive children included.
                introTiersConfig[i].crowdGuys = introTiersConfig[i].container.GetComponentsInChildren<CrowdGuyController>(true);
                activeIntroTiersConfig.Add(introTiersConfig[i]);
            }
            else
            {
                // Only tiers earlier in the array protect a shared container here; a matching tier
                // later in the array turns that container back on itself.
                if (activeIntroTiersConfig.FindIndex((TierDefinition s) => s.container == introTiersConfig[i].container) == -1)
                    introTiersConfig[i].container.SetActive(false);
            }
        }

        for (int i = 0, len = inGameTiersConfig.Length; i < len; i++)
        {
            if (inGameTiersConfig[i].bracket == currentBracket)
            {
                inGameTiersConfig[i].container.SetActive(true);
                inGameTiersConfig[i].crowdGuys = inGameTiersConfig[i].container.GetComponentsInChildren<CrowdGuyController>(true);
                activeInGameTiersConfig.Add(inGameTiersConfig[i]);
            }
            else
            {
                // An in-game container is kept visible when an in-game tier already made active
                // for this bracket shares it.
                if (activeInGameTiersConfig.FindIndex((TierDefinition s) => s.container == inGameTiersConfig[i].container) == -1)
                    inGameTiersConfig[i].container.SetActive(false);
            }
        }
    }

    private void HandleonMissionStarted()
    {
        EventArenaMissionController.instance.onMissionStarted -= HandleonMissionStarted;
        TurnOffIntroContainers();
    }

    private void TurnOffIntroContainers()
    {
        for (int i = 0, len = activeIntroTiersConfig.Count; i < len; i++)
        {
            activeIntroTiersConfig[i].container.SetActive(false);
        }
    }

    public void OnWaveStart(Wave wave)
    {
        foreach (var activeTeir in activeInGameTiersConfig)
        {
            foreach (var crowdGuy in activeTeir.crowdGuys)
            {
                crowdGuy.PlayStandAnimation();
            }
        }
    }
}
