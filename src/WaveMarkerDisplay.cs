/*
 * Shows on-screen markers for upcoming waves and decides when each wave spawns. Static coroutines
 * wait on the shared clock in MiniGameManager (hasStarted, waveStartTime, waveReducedTime), create
 * markers through WaveMarkerUI and spawn the wave when its time comes or its waiting flag is
 * cleared. Each marker sits at the screen edge nearest its path start, with an arrow pointing to
 * it and a bar counting down to the wave. A first tap makes the marker the preview holder; a
 * second tap calls the wave early, pays coins for the bar left and removes that wave's markers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;

public class WaveMarkerDisplay : MonoBehaviour {

    /// <summary>
    /// Path starts nearer than this to an already-marked start share its marker; SpawnWaveMarkers
    /// compares squared distances against 50 * 50 = 2500.
    /// </summary>
    private const float MAX_PATH_DISTANCE = 50;

    public UISprite barSprite;
    public Transform arrowContainer;
    public Collider myCollider;
    public AudioClip selectSFX;
    public GameObject CheckMarker;

    /// <summary>
    /// Each half of the pulse in AnimateWaveMarker lasts this many seconds, growing to
    /// animationScale times size and back to 1.
    /// </summary>
    public float animationSpeed = 0.5f;
    public float animationScale = 1.2f;

    public Subwave subwave;

    Vector3 spawnPos;
    Vector3 nextPos;

    bool _isShowingPreview = false;
    public bool isShowingPreview {
        get {
            return _isShowingPreview;
        }
        // Turning the preview off starts a new pulse coroutine, and turning it on makes a running
        // pulse stop at its next check. The coroutine runs on WaveMarkerUI, not on this marker, so
        // it outlives a destroyed marker.
        set {
            _isShowingPreview = value;
			
			if (!_isShowingPreview)
            DisposableSingleton<WaveMarkerUI>.instance.StartCoroutine(AnimateWaveMarker());
        }
    }

    public bool ShowCheckMark {
        get {
            return CheckMarker.activeSelf;
        }
        // The check mark and the faction icon are never shown together; the getter reports only
        // the check mark.
        set {
            CheckMarker.SetActive(value);

            forceFaction.gameObject.SetActive(!value);
        }
    }

	public ForceFactionUIController forceFaction;

    /// <summary>
    /// If the subwave's path is absent from the map, it logs and returns with faction, position and
    /// check mark untouched. The marker anchors to the spline's first iterator position, and only
    /// non-first waves get a countdown bar, since the first wave waits for a tap instead.
    /// </summary>
    public void Configure(Subwave _subwave, bool isFirstWave, Faction faction) {
        subwave = _subwave;
        
        if(!DisposableSingleton<MissionController>.instance.map.paths.ContainsKey(subwave.subwaveDM.pathName)) {
            Log.Error("Couldn't find path of id " + subwave.subwaveDM.pathName + " on subwave of id " + subwave.subwaveDM.id);
            return;
        }

		forceFaction.OnUpdateFaction(faction);
		
        UniSplineComponent spline = DisposableSingleton<MissionController>.instance.map.paths[subwave.subwaveDM.pathName];
        BaseSpline.SplineIterator iterator = spline.Spline.GetIterator();
        spawnPos = iterator.GetPosition();
        UpdatePosition();
        ShowCheckMark = false;

        if(!isFirstWave)
            StartCoroutine(UpdateBarCoroutine());
    }

    void Update() {
        UpdatePosition();
    }
	
	/// <summary>
	/// Projects the path start through the game camera, clamps it to viewport x 0.1–0.9 and y
	/// 0.13–0.82, and places the marker there at the UI camera's depth. The arrow then points to
	/// the unclamped point: a start at viewport (1.3, 0.5) puts the marker at (0.9, 0.5) with the
	/// arrow facing right.
	/// </summary>
	private void UpdatePosition(){
        Vector3 posInView = DisposableSingleton<Director>.instance.miniGameCamera.WorldToViewportPoint(spawnPos);
		Vector3 posInView2 = posInView;
		posInView.x = Mathf.Clamp(posInView.x, 0.1f, 0.9f);
		posInView.y = Mathf.Clamp(posInView.y, 0.130f, 0.820f);
        Vector3 newPosition = DisposableSingleton<UIManager>.instance.mainCamera.ViewportToWorldPoint(posInView);
        newPosition.z = DisposableSingleton<UIManager>.instance.mainCamera.transform.position.z;
        transform.position = newPosition;

        newPosition = DisposableSingleton<UIManager>.instance.mainCamera.ViewportToWorldPoint(posInView2);
		Vector2 diff = VectorUtils.GetPosition2D(newPosition - arrowContainer.position);
		// Vector2.Angle gives 0–180 with no sign, so the sign comes from diff.y: a target straight
		// below gives 90 about Vector3.back, a turn of -90 degrees.
		float angle = Vector2.Angle(diff, Vector2.right);
		if(diff.y > 0){
			arrowContainer.eulerAngles = angle * Vector3.forward;
		}else{
			arrowContainer.eulerAngles = angle * Vector3.back;
		}
	}

    /// <summary>
    /// Holds the bar full for additionalWaveSpeedUpTime of mini-game time, then drains it linearly
    /// to the wave's start (waveStartTime + delay - waveReducedTime) and removes the marker. With
    /// 10 seconds to go, after 4 the fill is (10 - 4) / 10 = 0.6. If the end time has already
    /// passed, the loop is skipped and the marker goes at once.
    /// </summary>
    private IEnumerator UpdateBarCoroutine() {
        
        float remainingTime = ClientDataModel.current.generalConfigDM.additionalWaveSpeedUpTime;
        barSprite.fillAmount = 1;

        while (remainingTime > 0) {
            remainingTime -= Singleton<MiniGameRealTime>.instance.deltaTime;
            yield return null;
        }

        float initialTime = Singleton<MiniGameRealTime>.instance.time;
        float endTime = subwave.wave.waveDM.delay + DisposableSingleton<MiniGameManager>.instance.waveStartTime - DisposableSingleton<MiniGameManager>.instance.waveReducedTime;
        float totalSeconds = endTime - initialTime;

        while (Singleton<MiniGameRealTime>.instance.time < endTime) {
            barSprite.fillAmount = (totalSeconds - (Singleton<MiniGameRealTime>.instance.time - initialTime)) / totalSeconds;
            yield return null;
        }

        DisposableSingleton<WaveMarkerUI>.instance.RemoveWaveMarker(this);
    }

    /// <summary>
    /// A tap while this marker holds the preview calls the wave early; any other tap makes it the
    /// holder, showing the panel and check mark. The first-wave tap tutorial step advances only on
    /// the second kind.
    /// </summary>
    void OnClick() {
        DisposableSingleton<InputManager>.instance.UntapSelectedSpot();

        if (isShowingPreview)
        {
            OnCallEarly();
        }
        else
        {
            // TutorialState
            if (!TutorialState.IsDone) {
                if (TutorialState.currentStep == TutorialState.Step.MissionA_TapFirstWave ||
                    TutorialState.currentStep == TutorialState.Step.MissionB_TapFirstWave) {
                    TutorialState.Advance();
                }
            }
            DisposableSingleton<WaveMarkerUI>.instance.waveMarkerWithPreview = this;
        }
    }

    /// <summary>
    /// In an arena event that has started, the tap only clears the preview and does not release the
    /// wave. Before the game starts it starts the clock with no coins. Otherwise coins scale with
    /// the bar left: fill 0.6 with a maximum of 50 gives RoundToInt(30) = 30, credited to the
    /// wallet and both early-wave tallies.
    /// </summary>
    public void OnCallEarly() {

        // TutorialState
        if (!TutorialState.IsDone) {
            if (TutorialState.currentStep == TutorialState.Step.MissionA_ConfirmTapFirstWave ||
                TutorialState.currentStep == TutorialState.Step.MissionB_ConfirmTapFirstWave) {
                TutorialState.Advance();
            }
        }

        if(DisposableSingleton<MiniGameManager>.instance.IsPlayingEventOfType(SWTDEventType.ARENA) && DisposableSingleton<MiniGameManager>.instance.hasStarted) {
            DisposableSingleton<WaveMarkerUI>.instance.waveMarkerWithPreview = null;
            return;
        } else if(!DisposableSingleton<MiniGameManager>.instance.hasStarted) {
            DisposableSingleton<MiniGameManager>.instance.waveStartTime = Singleton<MiniGameRealTime>.instance.time;
            DisposableSingleton<MiniGameManager>.instance.hasStarted = true;
        } else {
            int extraCoins = Mathf.RoundToInt(barSprite.fillAmount * ClientDataModel.current.missionsControlVarsDM.maxCoinsPerEarlyWave);
            DisposableSingleton<Wallet>.instance.Deposit(extraCoins);
            DisposableSingleton<MiniGameManager>.instance.AddCoinsForEarlyWave(extraCoins);
            DisposableSingleton<MiniGameManager>.instance.coinsAddedCallEarlyWave += extraCoins;

            //avoid execute this after destroy
            if(this != null)
                DisposableSingleton<WaveMarkerUI>.instance.ShowExtraCredits(extraCoins, transform.position);
        }
        // Releases the waiting loops in ShowFirstWaveMarker and ShowWaveMarker; the removal below
        // also destroys this marker.
        subwave.wave.waiting = false;

        Singleton<AudioManager>.instance.PlaySfx(DisposableSingleton<InputManager>.instance.defaultCallWaveEarlySound);
        DisposableSingleton<WaveMarkerUI>.instance.RemoveWaveMarkers(subwave.wave);
    }

    /// <summary>
    /// First-wave path: markers get no bar, and the wave waits as long as it takes for a tap to
    /// clear its waiting flag, then spawns.
    /// </summary>
    public static IEnumerator ShowFirstWaveMarker(Wave wave) {
        SpawnWaveMarkers(wave, true);

        Singleton<DynamicTutorialsState>.instance.CheckWave(DisposableSingleton<MiniGameManager>.instance.missionDM.id, wave.waveDM.id);
        while (wave.waiting) {
            yield return null;
        }

        Log.Debug("Spawned wave: " + wave.waveDM.id);
        wave.Spawn();
    }

    /// <summary>
    /// Starts the shared clock and spawns at once, with no markers or waiting, finishing in a
    /// single step.
    /// </summary>
    public static IEnumerator TriggerFirstArenaWave(Wave wave) {
        DisposableSingleton<MiniGameManager>.instance.waveStartTime = Singleton<MiniGameRealTime>.instance.time;

        DisposableSingleton<MiniGameManager>.instance.hasStarted = true;
        wave.waiting = false;

        Singleton<DynamicTutorialsState>.instance.CheckWave(DisposableSingleton<MiniGameManager>.instance.missionDM.id, wave.waveDM.id);

        Log.Debug("Spawned wave: " + wave.waveDM.id);
        wave.Spawn();
        yield break;
    }

    /// <summary>
    /// After the clock starts, recomputes the start time every frame so changes to waveStartTime or
    /// waveReducedTime count. Markers appear wavePreviewDuration + additionalWaveSpeedUpTime early,
    /// never before time 0: a start at 40 with 8 and 2 shows them at 30.
    /// </summary>
    public static IEnumerator ShowWaveMarker(Wave wave, bool lastWave = false) {

        while (!DisposableSingleton<MiniGameManager>.instance.hasStarted) {
            yield return null;
        }

        float waveStartTime, showMarkerTime;

        // Will only show wave markers if wave was not early called
        do {
            waveStartTime = DisposableSingleton<MiniGameManager>.instance.waveStartTime + wave.waveDM.delay - DisposableSingleton<MiniGameManager>.instance.waveReducedTime;
            showMarkerTime = Mathf.Max(0, waveStartTime - ClientDataModel.current.missionsControlVarsDM.wavePreviewDuration - ClientDataModel.current.generalConfigDM.additionalWaveSpeedUpTime);
            yield return null;
        } while (Singleton<MiniGameRealTime>.instance.time < showMarkerTime);

        // has to check again because mission might finish before waves start spawning because they can start in different time.
        if (DisposableSingleton<MissionController>.instance.missionFinished)
            yield break;

        Singleton<DynamicTutorialsState>.instance.CheckWave(DisposableSingleton<MiniGameManager>.instance.missionDM.id, wave.waveDM.id);

        // has to check again because mission might finish before waves start spawning because they can start in different time.
        if (wave.hasSpawned)
            yield break;
        
        SpawnWaveMarkers(wave, false);

        Log.Debug("Showing markers wave: " + wave.waveDM.id);
        
        // either early call or wave needed to start earlier to avoid waiting longer than wave start
        while (wave.waiting && Singleton<MiniGameRealTime>.instance.time < waveStartTime) {
            yield return null;
        }

        // The boss warning is used when the wave has an entry in waveDialogsDM, the plain
        // final-wave warning otherwise.
        if(lastWave) {
            if(ClientDataModel.current.waveDialogsDM.ContainsKey(wave.waveDM.id)) {
                DisposableSingleton<UIManager>.instance.ShowFinalWaveBossWarning();
            }
            else {
                DisposableSingleton<UIManager>.instance.ShowFinalWaveWarning();
            }
        }

        Log.Debug("Spawned wave: " + wave.waveDM.id);
        wave.Spawn();

        DisposableSingleton<MiniGameManager>.instance.ReportWavePassed(DisposableSingleton<MissionController>.instance.wavesSpawned - 1);

        // fix problem with fast forward. for some reason fast forward will gain speed on every wave spawn
        DisposableSingleton<UIManager>.instance.ResetFastFwdClick();
    }

    // Used by mode without waves trigger
    // TriggerFirstArenaWave used for first wave because it sets a flag that affects PveCoinsController
    public static IEnumerator TriggerNormalWave(Wave wave, bool lastWave = false) {

        while (!DisposableSingleton<MiniGameManager>.instance.hasStarted) {
            yield return null;
        }

        // has to check again because mission might finish before waves start spawning because they can start in different time.
        if(DisposableSingleton<MissionController>.instance.missionFinished)
            yield break;

        // do not spawn useles waves for arena
        if (DisposableSingleton<MiniGameManager>.instance.IsPlayingEventOfType(SWTDEventType.ARENA) && DisposableSingleton<EventArenaTimerController>.instance.arenaTimeLeft <= 0) {
            yield break;
        }

        Singleton<DynamicTutorialsState>.instance.CheckWave(DisposableSingleton<MiniGameManager>.instance.missionDM.id, wave.waveDM.id);

        // has to check again because mission might finish before waves start spawning because they can start in different time.
        if(wave.hasSpawned)
            yield break;

        wave.waiting = false;

        if(lastWave) {
            if(ClientDataModel.current.waveDialogsDM.ContainsKey(wave.waveDM.id)) {
                DisposableSingleton<UIManager>.instance.ShowFinalWaveBossWarning();
            }
            else {
                DisposableSingleton<UIManager>.instance.ShowFinalWaveWarning();
            }
        }

        Log.Debug("Spawned wave: " + wave.waveDM.id);
        wave.Spawn();

        DisposableSingleton<MiniGameManager>.instance.ReportWavePassed(DisposableSingleton<MissionController>.instance.wavesSpawned - 1);

        // fix problem with fast forward. for some reason fast forward will gain speed on every wave spawn
        DisposableSingleton<UIManager>.instance.ResetFastFwdClick();
    }

    /// <summary>
    /// Marks only the first subwave per path name and per cluster of path starts: (0,0) and (30,40)
    /// are 2500 apart squared, not below 2500, so both get markers, while (30,39) joins the first.
    /// A hidden subwave still claims its spot, so a visible one starting near it gets none. The
    /// preview then covers the whole wave.
    /// </summary>
    private static void SpawnWaveMarkers(Wave wave, bool isFirstWave) {
        wave.waveMarkerSpawnedAt = Singleton<MiniGameRealTime>.instance.time;

        Dictionary<string, Vector2> positionDictionary = new Dictionary<string, Vector2>();

        foreach (Subwave subwave in wave.subwaves) {
            if (positionDictionary.ContainsKey(subwave.subwaveDM.pathName))
                continue;

            if (!DisposableSingleton<MissionController>.instance.map.paths.ContainsKey(subwave.subwaveDM.pathName)){
                Log.Error("subwaveDM.id:" + subwave.subwaveDM.id + " subwaveDM.pathName: " + subwave.subwaveDM.pathName  + " not found in map.paths!");
                continue;
            }
            // A missing path is skipped above, so indexing here only sees known paths.
            UniSplineComponent spline = DisposableSingleton<MissionController>.instance.map.paths[subwave.subwaveDM.pathName];
            BaseSpline.SplineIterator iterator = spline.Spline.GetIterator();
            Vector2 position = VectorUtils.GetPosition2D(iterator.GetPosition());

            string sameWavePath = null;

            foreach (string pathId in positionDictionary.Keys) {
                if ((positionDictionary[pathId] - position).sqrMagnitude < MAX_PATH_DISTANCE * MAX_PATH_DISTANCE) {
                    sameWavePath = pathId;
                    break;
                }
            }

            if(sameWavePath != null)
                continue;

            positionDictionary.Add(subwave.subwaveDM.pathName, position);
            if (!subwave.subwaveDM.hideSubWaveMarker) {
                DisposableSingleton<WaveMarkerUI>.instance.CreateWaveMarkerDisplay(subwave, isFirstWave, DisposableSingleton<MiniGameManager>.instance.missionDM.worldDM.enemyFaction);
            }
            else {
                Log.Debug("SubWave {0} will not show any marker ...", subwave.subwaveDM.id);
            }
        }

        DisposableSingleton<WaveMarkerUI>.instance.wavePreview.Configure(wave);
    }

    /// <summary>
    /// Pulses while the preview is off; if it turns on mid-tween, the tween is killed and scale
    /// reset to 1. Since the coroutine runs on WaveMarkerUI, this may be a destroyed marker, which
    /// Unity's == reports as null.
    /// </summary>
    private IEnumerator AnimateWaveMarker() {
		while (!isShowingPreview) {
			bool ready = false;
            Tweener t;
			t = HOTween.To(transform, animationSpeed, new TweenParms().Prop(
				"localScale", animationScale * Vector3.one).OnComplete(() => { ready = true; }));
			
			while (!ready) {
				if (isShowingPreview)
				{
					t.Kill();
					if(this!=null)
					{
						transform.localScale = Vector3.one;
					}
					yield break;
				}
				yield return null;
			}
			
			ready = false;
			if(this == null) {
				Log.Error("WaveMarkerDisplay.AnimateWaveMarker null reference 1");
				yield break;
			}
			
			t = HOTween.To(transform, animationSpeed, new TweenParms().Prop(
				"localScale", Vector3.one).OnComplete(() => { ready = true; }));
			
			while (!ready) {
				if (isShowingPreview)
				{
					t.Kill();
					if(this!=null)
					{
						transform.localScale = Vector3.one;
					}
					yield break;
				}
				yield return null;
			}
		}
		
		// Resets the scale when the preview turned on between pulses and the outer loop ended.
		if(this!=null)
		{
			transform.localScale = Vector3.one;
		}
		
	}
}
