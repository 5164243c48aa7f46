/*
 * Turns a map object into a tower slot for a minigame. ConfigureForMinigame adds its collider and
 * may place a pre-built or arena tower. It also fills the list of towers the spot can offer and
 * creates the buildable mark and the range indicator. Taps go through OnTap, which hands the tap
 * to the occupant, applies tutorial gating, or selects the spot and opens its display; OnUnTap
 * undoes that selection. BuildCoroutine charges the wallet and builds asynchronously, and every
 * tower creation here sets isBusy until it resolves, so taps on the spot are ignored meanwhile.
 * The occupant is held in _occupant through Occupy and Unoccupy.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class BuildableSpot : MonoBehaviour
{
    private const float ASSET_WIDTH = 56.5f;
    private const float COLLIDER_SIZE_RADIUS = 30f;

    public Texture GizmoTexture;
    /// <summary>
    /// Placed as a tower only while the tutorial is running; outside the tutorial
    /// ConfigureForMinigame just logs it and goes on to the pre-built entity data.
    /// </summary>
    public string preBuiltEntityId;
    /// <summary>
    /// Any inspector value is replaced by a new instance in ConfigureForMinigame, except on the
    /// paths where that method returns early.
    /// </summary>
    public GameObject rangeIndicator;

    /// <summary>
    /// Writing this field directly skips the single-occupant check in Occupy; isOccupied and
    /// occupant both read it.
    /// </summary>
    public IBuilding _occupant;
    private GameObject buildableMark;
    private bool _isBuildableMarkVisible = false;
    /// <summary>
    /// Filled by ConfigureForMinigame with the towers this spot may offer and exposed through
    /// TowerDMs.
    /// </summary>
    private List<TowerDM> towerDMs = new List<TowerDM>();

    public void DrawTextureGizmo()
    {
		if(GizmoTexture != null)
		{
	        float width = GizmoTexture.width;
	        float height = GizmoTexture.height;
	       	Vector3 pos = transform.position;
	        // The negative height makes the rect run downward from y + height/2, so the texture is
	        // centred on the spot; a 64x64 texture at (100, 200) covers x 68..132 and y 232 down
	        // to 168.
	        Gizmos.DrawGUITexture(new Rect(pos.x - width/2, transform.position.y + height/2, width, -height), GizmoTexture);
		}
    }

    public void OnDrawGizmos()
    {
        DrawTextureGizmo();
        
		Gizmos.color = Color.red;
		// Shows the spot's up direction as a 70-unit line in the editor.
		Gizmos.DrawLine(transform.position, transform.position + transform.up * 70);
    }

    public bool isOccupied
    {
        get
        {
            return occupant != null;
        }
    }

    public IBuilding occupant
    {
        get
        {
            return _occupant;
        }
    }

    public bool isBusy { get; set; } //to flag if the creation of tower is asyncrounous and in case the user tries to click again and generate another tower

    public List<TowerDM> TowerDMs
    {
        get
        {
            return towerDMs;
        }
    }

    private bool isBuildableMarkVisible
    {
        get
        {
            return _isBuildableMarkVisible;
        }
        set
        {
            _isBuildableMarkVisible = value;
            // Needs buildableMark, which exists only after ConfigureForMinigame has created it;
            // toggling that object is what shows or hides the mark.
            buildableMark.SetActive(_isBuildableMarkVisible);
        }
    }

    public BuildableSpotDisplay display { get; set; }

    /// <summary>
    ///  shows range indicator with parameters. A default radius is used in case it's not provided.
    ///  color is set automatically in case it's not provided.
    /// </summary>
    public void ShowRangeIndicator(float radius, Color color = default(Color))
    {
        if (rangeIndicator == null)
        {
            Log.Error("ShowRangeIndicator: missing gameobject");   
            return;
        }
        // default(Color) is transparent black, so that exact color cannot be requested and falls
        // back to white.
        if (color == default(Color))
        {
            color = Color.white;
        }        
        // The y scale is squashed by cos(45°) ≈ 0.707, so radius 100 gives a scale of (200, 141.4,
        // 200).
        rangeIndicator.transform.localScale = new Vector3(1, Mathf.Cos(Mathf.PI / 4), 1) * radius * 2;
        // Expects the prefab to carry RangeDetectorPrefabComponent; the color goes on its mesh
        // renderer's material.
        rangeIndicator.GetComponent<RangeDetectorPrefabComponent>().rangeDetectorMeshRenderer.material.color = color;
        rangeIndicator.SetActive(true);
    }
    

    public void HideRangeIndicator()
    {
        rangeIndicator.SetActive(false);
    }

    #region Actions

    public void OnTap()
    {
        Log.Debug("BuildableSpot.OnTap(): isOccupied:{0}, isBusy:{1}", isOccupied, isBusy);
        if (isBusy)
        {
            Log.Debug("BuildableSpot.OnTap() IS BUSY");
            return;
        }
        // An occupied spot passes the tap to its building and never opens the build display.
        if (isOccupied)
        {
            Log.Debug("BuildableSpot.OnTap() IS OCCUPIED");
            occupant.OnTap();
            return;
        }

        // The camera pans before the tutorial check, so a tap that the tutorial then blocks still
        // moves the view.
        DisposableSingleton<Director>.instance.LookAtPosition(transform.position, true, true);

        //for tutorials
        if (!TutorialState.IsDone)
        {
            // During the tutorial a tap only proceeds when the current step names this spot by its
            // GameObject name, or during MissionB_PrepareDefenses; each matching slot step
            // advances the tutorial before selection.
            if (TutorialState.currentStep == TutorialState.Step.MissionA_TapTowerSlot1 && gameObject.name == TutorialMissionAController.buildableSpotName1)
            {
                TutorialState.Advance();
            }
            else if (TutorialState.currentStep == TutorialState.Step.MissionA_TapTowerSlot2 && gameObject.name == TutorialMissionAController.buildableSpotName2)
            {
                TutorialState.Advance();
            }
            else if (TutorialState.currentStep == TutorialState.Step.MissionA_TapTowerSlot3 && gameObject.name == TutorialMissionAController.buildableSpotName1)
            {
                TutorialState.Advance();
            }
            else if (TutorialState.currentStep == TutorialState.Step.MissionB_PrepareDefenses && !isOccupied)
            {
                // All ok! We can keep going
            }
            else
            {
                // Any other step stops here, so the spot is neither selected nor given a display.
                Log.Debug("BuildableSpot.OnTap: blocked for tutorial");
                return;
            }
        }
		// The selection is recorded before the display is created for it.
		DisposableSingleton<InputManager>.instance.SelectSpot(this);
		DisposableSingleton<BuildableSpotDisplayFactory>.instance.CreateBuildableSpotDisplay(this);
    }

    public void OnUnTap()
    {
        Log.Debug("BuildableSpot.OnUnTap()");

        // Change the selected spot only in case we're unselecting this spot.
		if(DisposableSingleton<InputManager>.instance.selectedSpot == this)
        {
			DisposableSingleton<InputManager>.instance.selectedSpot = null;
        }

		// The display is removed and the range indicator hidden even when another spot is the
		// selected one.
		DisposableSingleton<BuildableSpotDisplayFactory>.instance.RemoveActualBuildableSpotDisplay();
        HideRangeIndicator();
    }
    #endregion

    public void ConfigureForMinigame(MissionType missionType)
    {
        bool isBlocked = false;

        //check blocked towers in miniGame
        if(DisposableSingleton<MiniGameManager>.instance.model.challengeDm != null)
        {
            // A spot whose GameObject name the challenge lists as locked is treated as blocked: it
            // keeps a disabled collider, gets no pre-built entity and shows the blocked asset.
            LockedTowerSpotsChallengeTypeDM lockedTowerSpots = DisposableSingleton<MiniGameManager>.instance.model.challengeDm.GetChallengeTypeDM<LockedTowerSpotsChallengeTypeDM>();
            if (lockedTowerSpots != null && lockedTowerSpots.IsTowerSpotLocked(gameObject.name))
            {
                isBlocked = true;
            }
        }

        //Collider
        SphereCollider collider = gameObject.AddComponent<SphereCollider>();

        // Each call adds another SphereCollider and, further down, another mark and range
        // indicator, so this is meant to run once per spot.
        collider.radius = COLLIDER_SIZE_RADIUS;
        collider.enabled = !isBlocked;

        //Position
        transform.position = new Vector3(transform.position.x, transform.position.y, -0.5f);

        // The arena path starts building this spot's tower from the selected tower set and then
        // continues into the shared setup below without returning.
        if (DisposableSingleton<MiniGameManager>.instance.model.arenaDm != null)
        {
            //This is an arena!! we should add the towers from the tower set,instead of using the preBuildEntity_Id
            TowerSetupDM towerSetupDm = ClientDataModel.current.towerSetupsDM.TryGetValue(
                DisposableSingleton<MiniGameManager>.instance.model.arenaTowerSetId);

            // The spot is matched to the set by its GameObject name; the first matching entry
            // wins.
            ArenaTowerSetupDetail currentDetails = towerSetupDm.towerSetupDetails
                .Where(w => w.towerSpotId == gameObject.name).FirstOrDefault();

            if (currentDetails == null)
            {
                Log.Debug("TowerSpot not present in arena towers def... unable to start tower spot id: {0}", this.name);
                // A spot missing from the set disables this component and returns before the mark,
                // range indicator and tower list are created.
                this.enabled = false;
                return;
            }

            TowerInstance tint;
            TowerInstance inst = new TowerInstance();
            inst.towerDM = ClientDataModel.current.towersDM[currentDetails.towerId];
            inst.level = DisposableSingleton<MiniGameManager>.instance.model.towerLevel;
            tint = inst;
            // isBusy stays set until the factory calls back; the callback clears it even when the
            // result is not a TowerEntity.
            isBusy = true;
            Action<IBuilding> onBuildingCreated = delegate(IBuilding building)
            {
                TowerEntity builtTower = building as TowerEntity;
                if (builtTower != null)
                {
                    // The timed component is attached and configured from the set entry before the
                    // tower occupies the spot and is reported as pre-built.
                    builtTower.arenaTimedTowerComponent = builtTower.gameObject.AddComponent<ArenaEventTimedTowerEntityComponent>();

                    builtTower.arenaTimedTowerComponent.Configure(builtTower, currentDetails);
                    builtTower.ConfigureFromArena();
                    building.OccupySpot(this);
                    DisposableSingleton<MiniGameManager>.instance.reportGatherer.AddTowerPreBuilt(this.gameObject.name, builtTower.towerDM.id);
                }
                this.isBusy = false;
            };
            DisposableSingleton<EntityFactory>.instance.CreateTower(tint, VectorUtils.GetPosition2D(transform), null, delegate(TowerEntity tower)
            {
                onBuildingCreated(tower);
            });
        }
        else if (!string.IsNullOrEmpty(preBuiltEntityId))
        {
            if (!TutorialState.IsDone)
            {
                if (ClientDataModel.current.towersDM.ContainsKey(preBuiltEntityId))
                {
                    Action<IBuilding> onBuildingCreated = delegate(IBuilding hq)
                    {
                        hq.OccupySpot(this);
                        isBusy = false;
                    };
                    UserProfile userProfile = Singleton<UserProfileManager>.instance.userProfile;
                    TowerInstance inst;
                    TowerInstance tint = new TowerInstance();
                    tint.towerDM = ClientDataModel.current.towersDM[preBuiltEntityId];
                    // Uses the player's tower level for their current side instead of the
                    // minigame's tower level.
                    tint.level = userProfile.towers[userProfile.currentSide].level;
                    inst = tint;
                    isBusy = true;
                    DisposableSingleton<EntityFactory>.instance.CreateTower(inst, VectorUtils.GetPosition2D(transform), null, delegate(TowerEntity tower)
                    {
                        onBuildingCreated(tower);
                    });
                }
                // Returns whether or not the id was found, so such tutorial spots skip the
                // pre-built entity data, the tower list, the mark, the new range indicator and the
                // tutorial arrow.
                return;
            }
            else
            {
                //if this blows...we got wrong indicating of the prebuilt towers (this control is now OLD)
                Log.Error("BuildableSpot.ConfigureForMinigame... preBuiltEntityId is deprecated, tower spot: " + gameObject.name);   
            }

        }

        // Also runs after the arena path.
        if (!isBlocked)
        {
            AddPreBuiltEntity();
        }

        //if the tower is not locked then adding the tower to list
        foreach (TowerDM tower in DisposableSingleton<MiniGameManager>.instance.availableTowersToBuild.Values)
        {
            // Only towers with no required_TowerId are offered; of three available towers where
            // one requires another, this spot lists two.
            if (string.IsNullOrEmpty(tower.required_TowerId))
            {
                //if the tower is unlocked based on custom mission-dependent required_TowerId
                towerDMs.Add(tower);
            }
        }

        // The mark sits at the spot's origin; ConfigureProxy sets its asset and, once that has
        // loaded, its visibility.
        buildableMark = Instantiate(DisposableSingleton<BuildableSpotDisplayFactory>.instance.BuildableMark) as GameObject;
        buildableMark.transform.parent = transform;
        buildableMark.transform.localPosition = Vector3.zero;
        StartCoroutine(ConfigureProxy(buildableMark.GetComponent<PrefabProxy>(), isBlocked));

		// Creates a hidden instance at the spot's origin; ShowRangeIndicator later scales, colors
		// and shows it.
		rangeIndicator = (GameObject)Instantiate (DisposableSingleton<BuildableSpotDisplayFactory>.instance.rangeIndicatorPrefab);
        rangeIndicator.transform.parent = transform;
        rangeIndicator.transform.localPosition = Vector3.zero;
        rangeIndicator.SetActive(false);

        //Add the tutorial arrow
        if (!TutorialState.IsDone)
        {
            // Every spot that reaches this point while the tutorial runs gets an arrow tied to
            // MissionB_PrepareDefenses.
            TutorialShowArrowController t = gameObject.AddComponent<TutorialShowArrowController>();
            t.SetStep(TutorialState.Step.MissionB_PrepareDefenses);
        }
    }

    private IEnumerator ConfigureProxy(PrefabProxy proxy, bool isBlocked)
    {
        // Without a proxy the coroutine ends before visibility is ever assigned, so the mark keeps
        // the active state it was instantiated with.
        if (proxy == null)
        {
            Log.Error("BuildableSpot: Missing PrefabProxy in BuildableMark");
            yield break;
        }

        if (isBlocked)
        {
            // A blocked spot uses the blocked asset from the general config and skips the
            // decoration lookup.
            yield return StartCoroutine(proxy.ChangeAssetCoroutine(
                ClientDataModel.current.generalConfigDM.blockedTowerSpotAssetName,
                ClientDataModel.current.generalConfigDM.blockedTowerSpotBundleId));
        }
        else
        {
            // These defaults are passed on unchanged when no arena matches the player's current
            // side.
            int bundleId = 0;
            string assetName = null;

            if(DisposableSingleton<MiniGameManager>.instance.IsPlayingEventOfType(SWTDEventType.ARENA))
            {
                // Picks the first arena, in enumeration order, whose forceSide equals the player's
                // current side.
                foreach(var arena in ClientDataModel.current.arenasDM.Values)
                {
                    if (arena.forceSide != Singleton<UserProfileManager>.instance.userProfile.currentSide)
                        continue;

                    bundleId = arena.towerDecorationBundleId;
                    assetName = arena.towerDecorationAssetName;
                    break;
                }
            }
            else
            {
                WorldDM bigMap = DisposableSingleton<MiniGameManager>.instance.worldDM;
                // BuildableMark is defined by XWOR server event now instead of missions.
                bundleId = bigMap.towerDecorationBundle;
                assetName = bigMap.buildableSpotAssetName;
            }

			yield return StartCoroutine(proxy.ChangeAssetCoroutine(assetName, bundleId));
        }
        // Evaluated after the asset has loaded, so a tower that occupied the spot by then hides
        // the mark; in arena events the mark stays visible even with a tower on the spot.
        isBuildableMarkVisible = !isOccupied || DisposableSingleton<MiniGameManager>.instance.IsPlayingEventOfType(SWTDEventType.ARENA);
    }
    
    private PreBuiltEntityDM GetPreBuiltEntityDM()
    {
        PreBuiltEntityDM ret = null;

        if(ClientDataModel.current.preBuiltEntitiesDM == null)
        {
            //Server doesn't have preBuiltEntitiesDM (disabled by server) so we are safe to return null
            return ret;
        }
       
        foreach (PreBuiltEntityDM preBuiltEntityDM in ClientDataModel.current.preBuiltEntitiesDM.Values)
        {
            // An entry must match the running mission, its difficulty and this spot's GameObject
            // name; the first such entry in enumeration order is used.
            if (preBuiltEntityDM.missionId != DisposableSingleton<MiniGameManager>.instance.model.missionDefinition.missionDm.id)
                continue;
            if (preBuiltEntityDM.difficulty != DisposableSingleton<MiniGameManager>.instance.model.difficulty)
                continue;
            if (preBuiltEntityDM.towerSpotId != gameObject.name)
                continue;
            ret = preBuiltEntityDM;
            break;
        }

        return ret;
    }

    public void AddPreBuiltEntity()
    {

        PreBuiltEntityDM preBuiltEntityDM = GetPreBuiltEntityDM();
        if(preBuiltEntityDM == null)
        {
            return;
        }

        Action<IBuilding> onBuildingCreated = delegate(IBuilding hq)
        {
            hq.OccupySpot(this);
            isBusy = false;
        };

        if (ClientDataModel.current.towersDM.ContainsKey(preBuiltEntityDM.towerId))
        {
           
            // A towerLevel of -1 falls back to the minigame's tower level: 3 stays 3, while -1
            // becomes model.towerLevel.
            int towerLevel = preBuiltEntityDM.towerLevel != -1 ? preBuiltEntityDM.towerLevel : DisposableSingleton<MiniGameManager>.instance.model.towerLevel;
            TowerInstance inst;
			TowerInstance tint = new TowerInstance();
            tint.towerDM = ClientDataModel.current.towersDM[preBuiltEntityDM.towerId];
            tint.level = towerLevel;
            inst = tint;
            isBusy = true;
            // The pre-built data goes to the factory along with the tower; the shared callback
            // occupies the spot and clears isBusy.
            DisposableSingleton<EntityFactory>.instance.CreateTower(inst, VectorUtils.GetPosition2D(transform), preBuiltEntityDM, delegate(TowerEntity tower)
            {
                onBuildingCreated(tower);
            });           
        }
        else
        {
            // An unknown tower id is only logged, and isBusy is left as it was.
            Log.Error("BuildableSpot.AddPreBuiltEntity: Couldn't find tower of id " + preBuiltEntityDM.towerId);
        }
    }

    public IEnumerator BuildCoroutine(TowerDM towerDM, int buildCost)
    {
        // The sound plays before the withdrawal, so it is heard even when Withdraw returns false
        // and nothing is built.
        PlayTowerBuildSound(towerDM);

		if (!DisposableSingleton<Wallet>.instance.Withdraw(buildCost))
        {
            yield break;
        }
        
		// The mark is hidden, and OnUnTap deselects the spot, removes its display and hides the
		// range indicator, all before the tower exists.
		isBuildableMarkVisible = false;
		OnUnTap();
        TowerInstance inst;
		TowerInstance tint = new TowerInstance();
        // The tower data is fetched again from the data model by id instead of using the passed
        // instance.
        tint.towerDM = ClientDataModel.current.towersDM[towerDM.id];
        tint.level  = DisposableSingleton<MiniGameManager>.instance.model.towerLevel;
        inst = tint;
        isBusy = true;
        var asyncResult = DisposableSingleton<EntityFactory>.instance.CreateTowerAsync(
            inst, VectorUtils.GetPosition2D(transform));
        // isBusy stays set across this wait, so taps on this spot are ignored until the build
        // resolves.
        yield return StartCoroutine(asyncResult.WaitForCompletition());

        if (asyncResult.value == null)
        {
            Log.Error("BuildableSpot. Build tower is null");            
            // A failed build shows the mark again and clears isBusy so the spot can be tapped
            // again.
            isBuildableMarkVisible = true;
            isBusy = false;
            yield break;
        }

        asyncResult.value.OccupySpot(this);
        isBusy = false;
    }

	private void PlayTowerBuildSound(TowerDM towerDm)
	{
		bool shoultPlayDefaultSFX = false;

		// The default sound plays when the tower names no sound id or the id is missing from
		// generalSoundsDM; otherwise only the configured sound is loaded and played.
		if(string.IsNullOrEmpty(towerDm.buildSfxGeneralSoundId))
		{
			shoultPlayDefaultSFX = true;
		}
		else
        {
            GeneralSoundDM generalSoundDm =
                ClientDataModel.current.generalSoundsDM.TryGetValue(towerDm.buildSfxGeneralSoundId);

			if(generalSoundDm != null)
			{
                AudioFactory.instance.LoadAndPLayAudio(new SoundAssetDM
                    {
                        soundAssetName = generalSoundDm.assetName,
                        soundAssetBundleId = generalSoundDm.bundleId
                    }
                );
			}
			else
			{
				shoultPlayDefaultSFX = true;
			}
		}

		if(shoultPlayDefaultSFX)
		{
			Singleton<AudioManager>.instance.PlaySfx(
                DisposableSingleton<InputManager>.instance.defaultTowerBuildSound);
		}
	}

	#region Occupant

	public void Occupy(IBuilding building)
	{
		// A spot holds one building; a second Occupy is logged and ignored, leaving the first
		// occupant in place.
		if(isOccupied)
		{
			Log.Error("BuildableSpot.Occupy...spot is already occupied.");
			return;
		}

		_occupant = building;
	}

	public void Unoccupy()
	{
		_occupant = null;
		// Freeing the spot shows the mark again, which needs buildableMark to exist.
		isBuildableMarkVisible = true;
	}

	#endregion
}
