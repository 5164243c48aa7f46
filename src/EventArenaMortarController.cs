/*
 * Fires a neutral mortar skill at a random hero on a cooldown once the arena mission starts. At
 * start it hooks every wave's spawn event, takes the bracket from the first wave's arena config
 * and applies that first wave at once. Each spawn reads the cooldown and skill id for the current
 * wave count and bracket, and swaps the skill when the id changes. The firing loop waits out the
 * cooldown, places a mark sized to the skill's scope under a random hero, waits timeToShoot, then
 * executes the skill at the mark. The flags mortarPaused, mortarEnabled, mortarLoopRunning and
 * mortarEnded coordinate the swap coroutine with the loop.
 */
using System.Collections;
using System.Linq;
using UnityEngine;

using System.Collections.Generic;

public class EventArenaMortarController : DisposableSingleton<EventArenaMortarController>, IEventArenaBaseController
{
    public GameObject mortarMarkPrefab;
    public float currentMortarCoolDown = 5;
    /// <summary>
    /// Seconds the mark stays up before the skill fires; this value is also passed to the mark as
    /// its delay.
    /// </summary>
    public float timeToShoot = 3;

    private EventArenaMortarMarkController currentMarkInstance;
    private SkillDM currentSkillDM;
    private Skill currentSkillInstance;
    private Bracket currentBracket;

    private bool mortarEnabled = true;
    private bool mortarPaused;
    private bool mortarLoopRunning;
    private bool mortarEnded;

    public void Initialize()
    {
        EventArenaMissionController.instance.onMissionStarted += HandleonMissionStarted;
    }

    public void End()
    {
        // mortarEnded stops SetNewSkill from turning the mortar back on, and the loop exits after
        // its current pass.
        mortarEnded = true;
        mortarEnabled = false;
    }

    private void HandleonMissionStarted()
    {
        SubscribeToAllWaveSpawnEvents();
        // SubscribeToAllWaveSpawnEvents already applies the first wave, which may start its own
        // SetNewSkill; the loop starts alongside and waits out its cooldown before the first shot.
        StartCoroutine(SetNewSkill());
        StartCoroutine(StartMortar());
    }

    private void SubscribeToAllWaveSpawnEvents()
    {
        List<Wave> waves = MissionController.instance.waves;
        if (waves != null)
        {
            for (int i = 0, len = waves.Count; i < len; i++)
            {
                waves[i].onWaveSpawned += HandleonWaveSpawned;
            }
        }
        var waveDM= ClientDataModel.current.arenaWaveConfigsDM.TryGetValue(waves[0].waveDM.id);
        if (null == waveDM)
        {
            Log.Error(this, "Unable to set default arena bracket, waveId not found in datamodel: {0}.\n Setting BRONZE bracket as default", waves[0].waveDM.id);
        }
        // Falls back to BRONZE when the first wave has no arena config, and the bracket stays
        // fixed for the rest of the mission.
        currentBracket = (waveDM == null) ? Bracket.BRONZE : waveDM.bracket;
        HandleonWaveSpawned(waves[0]);
    }

    private void HandleonWaveSpawned(Wave obj)
    {
        obj.onWaveSpawned -= HandleonWaveSpawned;
        int wavesSpawned = MissionController.instance.wavesSpawned;
        // Unlike the death mark lookup, this matches waveCount against wavesSpawned itself. A
        // missing config or bracket entry leaves the current settings untouched.
        var scenarioDM = ClientDataModel.current.scenarioFeaturesConfigsDM.Values.Where(w => w.waveCount == MissionController.instance.wavesSpawned).FirstOrDefault();
        if (scenarioDM == null)
        {
            return;
        }
        var bracketDM = scenarioDM.bracketsConfig.Where(w => w.bracket == currentBracket).FirstOrDefault();
        if (bracketDM == null)
        {
            return;
        }
        // A zero cooldown or an empty skill id turns the mortar off, and the loop stops after its
        // current pass. A later wave with a skill restarts it through SetNewSkill, because the
        // same-id check below requires mortarEnabled.
        if (0 == bracketDM.mortarCooldown || string.IsNullOrEmpty(bracketDM.mortarSkillId))
        {
            mortarEnabled = false;
            return;
        }
        currentMortarCoolDown = bracketDM.mortarCooldown;

        var newSkillDM = ClientDataModel.current.skillsDM.TryGetValue(bracketDM.mortarSkillId);
        if (null == newSkillDM)
        {
            Log.Warning("Unable to set new skill for mortar -> waveCount: {0}, skillId missing: {1}.\n current skillId: {2} ", wavesSpawned, bracketDM.mortarSkillId, currentSkillDM != null ? currentSkillDM.id : null);
            return;
        }
        // While the mortar is on, the same skill id keeps the current instance, so the firing loop is not paused.
        if (mortarEnabled && null != currentSkillDM && newSkillDM.id.Equals(currentSkillDM.id))
        {
            return;
        }
        currentSkillDM = newSkillDM;
        StartCoroutine(SetNewSkill());
    }

    private IEnumerator SetNewSkill()
    {
        // mortarPaused holds the firing loop before its next execution while the skill is being
        // replaced.
        mortarPaused = true;
        if (currentSkillDM == null)
        {
            mortarEnabled = false;
            yield break;
        }
        if (null != currentSkillInstance)
        {
            currentSkillInstance.StopAllCoroutines();
            yield return null;
            Destroy(currentSkillInstance.gameObject);
            yield return null;
        }
        GameObject newSkillGo = new GameObject("mortarSkill:_" + currentSkillDM.id);
        gameObject.transform.MakeChild(newSkillGo.transform);
        currentSkillInstance = DisposableSingleton<SkillFactory>.instance.AttachSkill(newSkillGo, currentSkillDM);
        currentSkillInstance.casterTeam = Entity.TEAM.NEUTRAL;
        currentSkillInstance.skillParams = new SkillParams(Vector2.zero);
        yield return null;

        // Re-enables the mortar after a wave turned it off, unless End has run, and restarts the
        // loop only if it has already exited.
        if (mortarEnabled == false && !mortarEnded)
        {
            mortarEnabled = true;
            if (!mortarLoopRunning)
                StartCoroutine(StartMortar());
        }
        mortarPaused = false;
    }

    private IEnumerator StartMortar()
    {
        mortarLoopRunning = true;
        while (mortarEnabled)
        {
            // The cooldown is read at the start of each pass, so a new wave's value applies from
            // the next shot onward.
            yield return StartCoroutine(Singleton<MiniGameRealTime>.instance.Wait(currentMortarCoolDown));

            //Get Random Entity
            HeroEntity markedEntity = DisposableSingleton<EntityFactory>.instance.heroes.GetRandomElement();
            if (null == markedEntity)
            {
                Log.Debug(this, "No alive heroes found... aborting attack ...");
                continue;
            }

            // The mark is loaded once through AssetFactory and then reused; the loop waits frame
            // by frame until the load callback stores it.
            if (null == currentMarkInstance)
            {
                bool markAssetLoaded = false;
                Singleton<AssetFactory>.instance.LoadAsset(new AssetFactory.AssetFactoryParams
                {
                    parent = gameObject.transform,
                    prefabGameObject = mortarMarkPrefab,
                    timeForSelfDestruct = -1.0f
                }, (result) =>
                {
                    currentMarkInstance = result.Prefab.GetComponent<EventArenaMortarMarkController>();
                    markAssetLoaded = true;
                });
                while (false == markAssetLoaded)
                {
                    yield return null;
                }
            }

            Singleton<DynamicTutorialsState>.instance.CheckStepById(ClientDataModel.current.arenaControlVarsDM.dynamicTutorialMortar);

            //Sets mark position and size
            currentMarkInstance.transform.position = VectorUtils.GetEntityPosition3D(markedEntity.position2D);
            // The mark's diameter is twice the scope radius; for example, radius 1.5 gives a 3 by
            // 3 mark.
            currentMarkInstance.transform.localScale = new Vector3(currentSkillDM.scope.radius * 2, currentSkillDM.scope.radius * 2, 1);
            currentMarkInstance.StartMark(timeToShoot);

            yield return StartCoroutine(Singleton<MiniGameRealTime>.instance.Wait(timeToShoot));

            while (mortarPaused)
                yield return null;

            //Sets mortar skill, executes it and stop animation
            currentSkillInstance.skillParams = new SkillParams((Vector2)currentMarkInstance.transform.position);
            currentSkillInstance.Execute();

            currentMarkInstance.StopMark();
        }
        mortarLoopRunning = false;
    }
}
