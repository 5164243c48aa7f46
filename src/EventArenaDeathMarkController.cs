/*
 * Periodically marks a random living hero with a neutral skill during an arena mission. Initialize
 * hooks every wave's spawn event. Each spawn looks up the config for the next wave count and the
 * current bracket, builds or swaps the skill object, sets the cooldown and starts a single shared
 * loop. That loop waits out the cooldown, executes the skill on a random living hero, records the
 * status ids its effects apply, and waits for that hero to die before marking again.
 * RemoveDeathMark strips those statuses and clears the target.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class EventArenaDeathMarkController : DisposableSingleton<EventArenaDeathMarkController>, IEventArenaBaseController {

    private HeroEntity deathMarkTarget;
    private List<string> deathMarkTargetStatus;
    private Skill deathMarkSkill;
    private float deathMarkCooldown;
    private bool isRunning;

    public void Initialize() {
        deathMarkTargetStatus = new List<string>();
        deathMarkCooldown = 0;
        isRunning = false;
        foreach(var wave in MissionController.instance.waves)
            wave.onWaveSpawned += BeginDeathMarking;
    }

    public void End() {
        foreach(var wave in MissionController.instance.waves)
            wave.onWaveSpawned -= BeginDeathMarking;
    }

    private void BeginDeathMarking(Wave wave) {
        // Each wave unsubscribes itself, so it triggers this lookup at most once even if its spawn
        // event fires again.
        wave.onWaveSpawned -= BeginDeathMarking;
        // Matches waveCount against wavesSpawned + 1, and the first matching config wins; for
        // example, wavesSpawned 2 selects the config with waveCount 3.
        var config = ClientDataModel.current.scenarioFeaturesConfigsDM.Values
            .Where(c => c.waveCount == MissionController.instance.wavesSpawned+1)
            .FirstOrDefault();

        if(config == null) {
            Log.Warning("EventArenaDeathMarkController: Couldn't find config for wave number = {0}", MissionController.instance.wavesSpawned + 1);
            // A zero cooldown leaves the running loop idling at its wait instead of stopping it.
            deathMarkCooldown = 0;
            return;
        }

        var bracket = (Bracket)Singleton<SWTDEventManager>.instance.currentBracket;
        var bracketConfig = config.bracketsConfig
            .Where(bc => bc.bracket == bracket)
            .FirstOrDefault();

        if(bracketConfig == null) {
            Log.Warning("EventArenaDeathMarkController: Couldn't find config for bracket = {0}", bracket);
            deathMarkCooldown = 0;
            return;
        }

        if(bracketConfig.deathMarkCooldown <= 0f) {
            deathMarkCooldown = 0;
            return;
        }

        var deathMarkSkillDM = ClientDataModel.current.skillsDM.TryGetValue(bracketConfig.deathMarkSkillId);
        if(deathMarkSkillDM == null) {
            Log.Warning("EventArenaDeathMarkController: Couldn't find skill = {0}", bracketConfig.deathMarkSkillId);
            deathMarkCooldown = 0;
            return;
        }

        // The skill object is rebuilt only when the configured skill id changes; otherwise the
        // existing one is reused.
        if(deathMarkSkill == null)
            CreateDeathMarkSkill(deathMarkSkillDM);
        else if(deathMarkSkill.datamodel.id != deathMarkSkillDM.id) {
            Destroy(deathMarkSkill.gameObject);
            CreateDeathMarkSkill(deathMarkSkillDM);
        }

        deathMarkCooldown = bracketConfig.deathMarkCooldown;

        if(!isRunning) {
            isRunning = true;
            StartCoroutine(BeginDeathMarkingCoroutine());
        }
    }

    private void CreateDeathMarkSkill(SkillDM skillDM) {
        var go = new GameObject();
        go.transform.parent = this.transform;
        deathMarkSkill = DisposableSingleton<SkillFactory>.instance.AttachSkill(go, skillDM);
        // The skill is cast by the neutral team, and a LastScopeSkillComponent scope is told to
        // ignore the interacter entity.
        deathMarkSkill.casterTeam = Entity.TEAM.NEUTRAL;
        var scope = deathMarkSkill.scope as LastScopeSkillComponent;
        if(scope != null) {
            scope.ignoreInteracterEntity = true;
        }
    }

    private IEnumerator BeginDeathMarkingCoroutine() {
        while(!MissionController.instance.missionFinished) {
            // The loop exits once the hero counter reaches zero.
            if(DisposableSingleton<EntityFactory>.instance.heroesCounter <= 0)
                yield break;

            while(deathMarkCooldown <= 0)
                yield return null;

            yield return StartCoroutine(Singleton<MiniGameRealTime>.instance.Wait(deathMarkCooldown));

            // The cooldown may have been zeroed, or the mission finished, during the wait, so both
            // are checked again before marking.
            if(deathMarkCooldown <= 0 || MissionController.instance.missionFinished)
                continue;

            // Dead heroes get weight 0 in the random pick, so only living heroes can be chosen.
            deathMarkTarget = DisposableSingleton<EntityFactory>.instance.heroes.Random(h => h.deadFlag ? 0 : 1);

            if(deathMarkTarget == null) {
                Log.Warning("Failed to add death mark. Resetting cooldown");
                continue;
            }

            Singleton<DynamicTutorialsState>.instance.CheckStepById(ClientDataModel.current.arenaControlVarsDM.dynamicTutorialDeathMark);

            deathMarkSkill.skillParams = new SkillParams(deathMarkTarget);
            deathMarkSkill.interacterEntity = deathMarkTarget;
            deathMarkSkill.Execute();

            // The status ids of every effect are collected so RemoveDeathMark can later take off
            // exactly those statuses.
            foreach(var effectDM in deathMarkSkill.datamodel.effectList)
                deathMarkTargetStatus.AddRange(effectDM.statusIds);

            // No new mark is placed until this target dies or RemoveDeathMark clears it.
            while(deathMarkTarget != null && !deathMarkTarget.deadFlag)
                yield return null;
        }
    }

    public void RemoveDeathMark(HeroEntity entity) {
        // Acts only when the given hero is the current target, matched by comparing the target's
        // interacter id with the hero's datamodel id.
        if(deathMarkTarget == null || deathMarkTarget.interacterDM.interacterId != entity.heroDM.id)
            return;

        foreach(var statusId in deathMarkTargetStatus) {
            var status = deathMarkTarget.statusList.Find(s => s.datamodel.id == statusId);
            if(status != null)
                DisposableSingleton<StatusFactory>.instance.RemoveStatus(deathMarkTarget, status);
        }

        deathMarkTargetStatus.Clear();
        deathMarkTarget = null;
    }
}
