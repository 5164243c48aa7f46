/*
 * Turns mouse and touch input into minigame actions. Each frame, Update first checks whether input
 * is blocked. It then sends two-finger touches to pinch zoom on the Director, or sends a single
 * pointer's press, hold and release to OnTouchStart, OnTouchStay and OnTouchEnd, which choose
 * between a camera drag and a tap. A short release that was not a drag goes to Tap or
 * AlternateTap. These test entity colliders in a fixed priority order and call OnTap on the first
 * hit; if nothing is hit they fall through to moving the selected heroes, placing a spawner
 * tower's guard point, or the terrain tap handler. The selection state (selectedHeroes,
 * selectedBuilding, selectedSpot) lives here and changes through the public Select and Untap
 * methods. Initialize must run before any input is processed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PigeonCoopToolkit.Navmesh2D;

/// <summary>
/// Single input hub reached through DisposableSingleton&lt;InputManager&gt;.instance, which
/// TapAllHeroes also uses on itself.
/// </summary>
public class InputManager : DisposableSingleton<InputManager>
{
	#region Variables

	public delegate void StartTapHandler();
	/// <summary>
	/// Raised in OnTouchStart only after the press passes the popup and UI-collider checks.
	/// </summary>
	public event StartTapHandler onStartTap;
	public delegate void StayTapHandler();
	/// <summary>
	/// Raised on every held frame unless the press set inputBlocked; it fires before the drag logic
	/// runs.
	/// </summary>
	public event StayTapHandler onStayTap;
	public delegate void EndTapHandler();
	/// <summary>
	/// Raised on release unless inputBlocked is set, and before the choice between ending a drag
	/// and tapping.
	/// </summary>
	public event EndTapHandler onEndTap;
	
	/// <summary>
	/// Assigned by SelectSpot; UntapSelectedSpot reads it only when selectedBuilding is null, and
	/// the methods shown never clear it.
	/// </summary>
	public BuildableSpot selectedSpot;
	/// <summary>
	/// Assigned by SelectBuilding; Tap and AlternateTap treat it as a spawner tower in edit mode
	/// when the cast succeeds.
	/// </summary>
	public IBuilding selectedBuilding;
	
	/// <summary>
	/// When true, OnTouchStart returns at once, so inputBlocked and touchStartedOnMap keep the
	/// values from the previous touch.
	/// </summary>
	[HideInInspector]
	public bool shouldBlockTouchInput = false;
	
	/// <summary>
	/// Update does nothing until Initialize sets this, because minScreenDimension is still zero
	/// before then.
	/// </summary>
	private bool hasInitialized = false;
	
	/// <summary>
	/// True only when the press did not land on a UI-layer collider; terrain taps and camera
	/// dragging both require it, and release clears it.
	/// </summary>
	[HideInInspector]
	public bool touchStartedOnMap = false;
	
	/// <summary>
	/// Set once the pointer has moved maxTapDistance from the press point; from then on, held
	/// frames pan the camera and the release is not a tap.
	/// </summary>
	private bool _isDragging = false;
	[HideInInspector]
	public bool isDragging
	{
		get
		{
			return _isDragging;
		}
	}
	
	/// <summary>
	/// While true, held frames never pan the camera, and a release still reaches the tap timing
	/// check even after movement.
	/// </summary>
	private bool _isFiringSkill = false;
	public bool isFiringSkill
	{
		get
		{
			return _isFiringSkill;
		}
		set
		{
			_isFiringSkill = value;
		}
	}
	
	/// <summary>
	/// Set on press when a popup is open after the tutorial or when the press hits the UI;
	/// OnTouchStay and OnTouchEnd then ignore the whole touch.
	/// </summary>
	private bool _inputBlocked = false;
	public bool inputBlocked
	{
		get
		{
			return _inputBlocked;
		}
		set
		{
			_inputBlocked = value;
		}
	}
	
	public Camera               minigameCamera;
	public Camera               uiCamera;
	public AudioClip            defaultCallWaveEarlySound;
	public AudioClip            defaultTowerTapSound;
	public AudioClip            defaultTowerUnTapSound;
	public AudioClip            defaultTowerBuildSound;
	public AudioClip            defaultTowerUpgradeSound;
	public AudioClip            defaultTowerSellSound;
	public AudioClip            defaultHeroTapSound;
	public AudioClip            defaultHeroUnTapSound;
	public AudioClip            defaultBuildableSpotTapSound;
	public AudioClip            defaultBuildableSpotUnTapSound;
	public AudioClip            defaultHeroMoveSound;
	public AudioClip            defaultSpawnTowerEditEmplacement;
	public AudioClip            defaultMapTapSound;

	// multitouch
	[HideInInspector]
	public List<HeroEntity>     selectedHeroes = new List<HeroEntity>();
	/// <summary>
	/// In seconds, measured from the press; for example, a press at 10.0 and a release at 10.3 is a
	/// tap, while a release at 10.4 is not.
	/// </summary>
	public float                maxTapTime = 0.35f;
	/// <summary>
	/// Measured in fractions of the shorter screen side; on a 1080-pixel short side, 0.07 is about
	/// 76 pixels of movement.
	/// </summary>
	public float                maxTapDistance = 0.07f;
	/// <summary>
	/// Zoom change per pixel of change in finger spacing; spreading the fingers 200 pixels further
	/// apart adds 0.6 to the zoom.
	/// </summary>
	public float                zoomPinchFactor = 0.003f;

	/// <summary>
	/// -1 means no finger is tracked; CheckMultiTouch resets both ids only when every finger has
	/// lifted.
	/// </summary>
	private int                 firstFingerId = -1;
	private int                 secondFingerId = -1;
	private float               minScreenDimension = 0;
	/// <summary>
	/// Press position divided by minScreenDimension, so the drag threshold scales with the device
	/// rather than raw pixels.
	/// </summary>
	private Vector3             firstFingerStartPosNormalized;
	private float               firstFingerStartTime;
	/// <summary>
	/// Pointer position in camera units from CalculateCameraPoint; each CameraDrag sends the
	/// difference from this value and then replaces it.
	/// </summary>
	private Vector2             lastDragFingerPosition;
	private bool                isUsingMultipleFingers = false;
	/// <summary>
	/// Zoom level captured when the pinch began, or when ProcessPinch last rebased it.
	/// </summary>
	private float               initialZoomLevel = 0;
	private Vector2             firstFingerInitialPos;
	private Vector2             secondFingerInitialPos;
	#endregion

	#region Properties
	public Vector3 mousePositionWorld
	{
		get
		{
			// Uses the Director's miniGameCamera rather than the minigameCamera field that the tap
			// code uses.
			return DisposableSingleton<Director>.instance.miniGameCamera.ScreenToWorldPoint(Input.mousePosition);
		}
	}
	public Vector2 mousePositionWorld2D
	{
		get
		{
			return VectorUtils.GetPosition2D(mousePositionWorld);
		}
	}
	private Vector3 draggingOffset
	{
		get
		{
			// Scaling a zero vector always gives the zero vector, whatever Screen.height is.
			return new Vector3(0, 0, 0) * Screen.height;
		}
	}
	#endregion

	public void Initialize()
	{
		// Reads the screen size once, at the time of this call.
		minScreenDimension = Mathf.Min(Screen.height, Screen.width);
		Input.multiTouchEnabled = true;
		hasInitialized = true;
	}
    
    protected override void OnDestroy()
    {
        // Turns multitouch back off when the singleton is destroyed, then lets the base class
        // finish its own teardown.
        Input.multiTouchEnabled = false;
        
        // Call superclass:
        base.OnDestroy();
    }

	private void Update()
	{
		// The order of the early returns matters: UI blocking comes first, then initialization,
		// and open popups block input only once the tutorial is done.
		if (UICamera.IsBlockingInput())
		{
			return;
		}

		if (!hasInitialized)
		{
			return;
		}
		
		if (PopupManager.PopupCount > 0 && TutorialState.IsDone)
		{
			return;
		}

		// Runs before the single-pointer code, so a second finger switches to pinch mode on the
		// same frame it arrives.
		CheckMultiTouch();
		
		if (isUsingMultipleFingers)
		{
			ProcessPinch();
			// This return also skips the GetMouseButtonUp check, so a release during pinch frames
			// never reaches OnTouchEnd.
			return;
		}
		else
		{
			if (Input.GetMouseButtonDown(0))
			{
				OnTouchStart();
			}
			else if (Input.GetMouseButton(0))
			{
				OnTouchStay();
			}
		}
		
		// Important to handle ending the touching together with start or stay touch 
		if (Input.GetMouseButtonUp(0))
		{
			// The mouse-button-up check is kept apart from the start and stay branches, so a press
			// and release reported in the same frame still get both OnTouchStart and OnTouchEnd.
			OnTouchEnd();
        }
    }

	#region Multitouch (pinch)

	/// <summary>
	/// Tracks up to two finger ids for pinching; pinch mode is entered at two or more touches and
	/// left only when the touch count drops to zero.
	/// </summary>
	private void CheckMultiTouch()
	{
		if (Input.touchCount == 0)
		{
			firstFingerId = secondFingerId = -1;
			// Lifting one finger of a pinch does not end pinch mode; it ends only here, when every
			// finger is up.
			isUsingMultipleFingers = false;
		}
		else if (Input.touchCount == 1 && firstFingerId == -1 && secondFingerId == -1)
		{
			// Records the first finger only when nothing is tracked, so the fingers left over from
			// a pinch are not re-recorded.
			firstFingerId = Input.touches[0].fingerId;
			firstFingerInitialPos = Input.touches[0].position;
		}
		else if (Input.touchCount >= 2)
		{
			if (!isUsingMultipleFingers)
			{
				// The baseline zoom is taken only when switching into pinch mode, so later frames
				// measure from where the pinch began.
				initialZoomLevel = DisposableSingleton<Director>.instance.currentZoom;
			}

			isUsingMultipleFingers = true;

			if (firstFingerId == -1)
			{
				firstFingerId = Input.touches[0].fingerId;
				firstFingerInitialPos = Input.touches[0].position;
			}

			if (secondFingerId == -1)
			{
				// Picks the first touch whose id differs from the first finger; with three fingers
				// down, the second tracked finger is whichever comes first in Input.touches.
				foreach (Touch touch in Input.touches)
				{
					if (touch.fingerId != firstFingerId)
					{
						secondFingerId = touch.fingerId;
						secondFingerInitialPos = touch.position;
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// New zoom is initialZoomLevel plus the change in distance between the two tracked fingers
	/// times zoomPinchFactor. For example, fingers starting 300 pixels apart and now 500 apart,
	/// with a starting zoom of 1.0, give 1.0 + 200 * 0.003 = 1.6.
	/// </summary>
	private void ProcessPinch()
	{
		if (Input.touchCount < 2)
		{
			return;
		}
		
		Touch? firstTouch = null, secondTouch = null;
		foreach (Touch touch in Input.touches)
		{
			if (touch.fingerId == firstFingerId)
			{
				firstTouch = touch;
			}
			else if (touch.fingerId == secondFingerId)
			{
				secondTouch = touch;
			}
		}

		// Skips the frame if either tracked finger is not among the current touches, for example
		// when one of them lifted while another finger remains.
		if (!firstTouch.HasValue || !secondTouch.HasValue)
		{
			return;
		}

		Vector2 touchInitialDistance = firstFingerInitialPos - secondFingerInitialPos;
		Vector2 touchCurrentDistance = firstTouch.Value.position - secondTouch.Value.position;
		float deltaDistance = touchCurrentDistance.magnitude - touchInitialDistance.magnitude;
		float nextValue = initialZoomLevel + deltaDistance * zoomPinchFactor;

		// When ChangeZoom returns false, the baseline zoom and finger positions are reset to the
		// current ones, so further movement is measured from this point instead of building on the
		// earlier spread.
		if (!DisposableSingleton<Director>.instance.ChangeZoom(nextValue))
		{
			initialZoomLevel = DisposableSingleton<Director>.instance.currentZoom;
			firstFingerInitialPos = firstTouch.Value.position;
			secondFingerInitialPos = secondTouch.Value.position;
		}
	}

	#endregion

	/// <summary>
	/// Decides whether a press belongs to the map, and records the time and normalized position
	/// that later tap and drag checks compare against.
	/// </summary>
	private void OnTouchStart()
	{
		if (shouldBlockTouchInput)
		{
			return;
		}

		if (PopupManager.PopupCount > 0 && TutorialState.IsDone)
		{
			inputBlocked = true;
			return;
		}

		Ray ray = uiCamera.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		
		// Physics.Raycast reports only the nearest hit, so the layer test applies to the
		// front-most collider under the pointer.
		if (Physics.Raycast(ray, out hit))
		{
			if (hit.collider.gameObject.layer == uiCamera.gameObject.layer)
			{
				inputBlocked = true;
                touchStartedOnMap = false;
				return;
			}
		}

		touchStartedOnMap = true;
		inputBlocked = false;
		_isDragging = false;

		firstFingerStartTime = Time.time;
		// Dividing by the shorter screen side keeps the same drag threshold in both portrait and
		// landscape.
		firstFingerStartPosNormalized = Input.mousePosition / minScreenDimension;

		if (onStartTap != null)
		{
			onStartTap();
		}
	}

	/// <summary>
	/// Pans the camera while dragging on the map; otherwise it checks whether the pointer has moved
	/// far enough to start a drag.
	/// </summary>
	private void OnTouchStay()
	{
		if (inputBlocked)
		{
			return;
		}

		if (onStayTap != null)
		{
			onStayTap();
		}

		if (!isFiringSkill && _isDragging)
		{
			if (touchStartedOnMap)
			{
				CameraDrag(Input.mousePosition);
				return;
			}
		}
		
		Vector3 fingerCurrPos = Input.mousePosition / minScreenDimension;
		// For example, with minScreenDimension 1000 and a move of 80 pixels, the distance is 0.08,
		// which is at least 0.07, so a drag begins.
		if (Vector3.Distance(firstFingerStartPosNormalized, fingerCurrPos) >= maxTapDistance)
		{
			_isDragging = true;
			// Seeds the drag baseline so the first CameraDrag delta starts from where the
			// threshold was crossed, not from the press point.
			lastDragFingerPosition = CalculateCameraPoint(Input.mousePosition);
		}
	}

	/// <summary>
	/// Unless a skill is being fired, a touch that dragged or did not start on the map ends the
	/// drag through the Director and never taps. Otherwise a quick enough release taps, and the
	/// flags are reset for the next touch.
	/// </summary>
	private void OnTouchEnd()
	{
		if (inputBlocked)
		{
			return;
		}

		if (onEndTap != null)
		{
			onEndTap();
		}

		if (!isFiringSkill)
		{
			if (!touchStartedOnMap || _isDragging)
			{
				_isDragging = false;
				touchStartedOnMap = false;
				DisposableSingleton<Director>.instance.OnDragFinished();
				return;
			}
		}

		if (Time.time < firstFingerStartTime + maxTapTime)
		{
			if (DebugController.USE_CHAMPIONS_ALTERNATE_CONTROLS)
			{
				// The debug flag chooses between the two tap priority orders.
				AlternateTap(Input.mousePosition);
			}
			else
			{
				Tap(Input.mousePosition);
			}
		}

		_isDragging = false;
		touchStartedOnMap = false;
	}

	/// <summary>
	/// Converts the current pointer position to camera units, sends the change since the last frame
	/// to Director.OnDrag, and stores the new point as the baseline.
	/// </summary>
	private void CameraDrag(Vector3 position)
	{
		Vector2 newCameraPoint = CalculateCameraPoint(Input.mousePosition);
		DisposableSingleton<Director>.instance.OnDrag(newCameraPoint - lastDragFingerPosition);
		lastDragFingerPosition = newCameraPoint;
	}

	/// <summary>
	/// Tests in this order: heroes, towers, buildable spots, interactive elements. It then handles
	/// selected heroes or a tower in edit mode, and only after that troops, debris and terrain.
	/// Each hit clears the UI selection before its OnTap.
	/// </summary>
	private void AlternateTap(Vector3 mousePosition)
	{
		Ray ray = minigameCamera.ScreenPointToRay(mousePosition);
		RaycastHit hit = new RaycastHit();

		// Hero
		foreach (HeroEntity hero in DisposableSingleton<EntityFactory>.instance.heroes)
		{
			if (hero == null || hero.deadFlag)
			{
				continue;
			}
			// Collider.Raycast tests only this one collider, so the first match in list order
			// wins, not the object nearest the camera.
			if (hero.tapCollider.Raycast(ray, out hit, DisposableSingleton<Director>.instance.miniGameCamera.farClipPlane))
			{
				if (!TutorialState.IsDone && TutorialState.currentStep == TutorialState.Step.MissionB_SelectHero)
				{
					// Reports the tutorial step when a hero is tapped at the hero-selection step.
					Reporting.TutorialStep("VaderSelectedClick_hero", 37, string.Empty);
				}
				
				DisposableSingleton<UIManager>.instance.UnselectUI();
				hero.OnTap();
				
				// Audio SFX hero tap
				Singleton<AudioManager>.instance.PlaySfx(defaultHeroTapSound);
				return;
			}
		}

		// Tower
		foreach (TowerEntity tower in DisposableSingleton<EntityFactory>.instance.towers)
		{
			if (tower == null)
			{
				continue;
			}
			if (tower.tapCollider.Raycast(ray, out hit, DisposableSingleton<Director>.instance.miniGameCamera.farClipPlane))
			{
				DisposableSingleton<UIManager>.instance.UnselectUI();
				tower.OnTap();

				// Audio SFX when tower is tapped
				Singleton<AudioManager>.instance.PlaySfx(defaultTowerTapSound);
				return;
			}
		}

		// BuildableSpot
		foreach (BuildableSpot spot in DisposableSingleton<MissionController>.instance.map.buildableSpots)
		{
			if (!spot.enabled)
			{
				continue;
			}
			if (spot.collider.Raycast(ray, out hit, DisposableSingleton<Director>.instance.miniGameCamera.farClipPlane))
			{
				DisposableSingleton<UIManager>.instance.UnselectUI();
				spot.OnTap();

				// Audio SFX when buildable spot tapped
				Singleton<AudioManager>.instance.PlaySfx(defaultBuildableSpotTapSound);
				return;
			}
		}

		// Interactive stuff (like campfires)
		foreach (IEActivator ea in DisposableSingleton<MissionController>.instance.interactiveElements)
		{
			if (ea == null)
			{
				continue;
			}

			if (ea.tapCollider.Raycast(ray, out hit, DisposableSingleton<Director>.instance.miniGameCamera.farClipPlane))
			{
				DisposableSingleton<UIManager>.instance.UnselectUI();
				ea.OnTap();
				return;
			}
		}

		// Selected heroes
		if (selectedHeroes.Count > 0)
		{
			// With heroes selected, taps on troops, debris and terrain are never checked here; the
			// tap becomes a move order instead.
			ProcessSelectedHeroesInstruction(mousePosition);
			DisposableSingleton<UIManager>.instance.UnselectUI();
		}
		// Selected tower in edit mode
		else if (selectedBuilding as SpawnerTowerEntity != null && (selectedBuilding as SpawnerTowerEntity).isEditModeEnabled)
		{
			ProcessSelectedTowerInstruction(mousePosition);
		}
		// nothing special touched, deselect ui
		else
		{
			DisposableSingleton<UIManager>.instance.UnselectUI();

			// targetted friendly troop like mage or archer who rallies to target's location ("move" unit behaviors)
			foreach (CharacterEntity troop in DisposableSingleton<EntityFactory>.instance.characters)
			{
				if (troop == null || troop.deadFlag)
				{
					continue;
				}

				if(troop.tapCollider.Raycast(ray, out hit, DisposableSingleton<Director>.instance.miniGameCamera.farClipPlane))
				{
					troop.OnTap ();
					return;
				}
			}

			// debris handling
			foreach (DebrisEntity debrisEntity in DisposableSingleton<EntityFactory>.instance.debrisEntities)
			{
				if (debrisEntity == null)
				{
					continue;
				}
				
				if (debrisEntity.tapCollider.Raycast(ray, out hit, DisposableSingleton<Director>.instance.miniGameCamera.farClipPlane))
				{
					debrisEntity.OnTap();
					
					// Audio SFX which plays when debris entity is tapped
					Singleton<AudioManager>.instance.PlaySfx(defaultTowerTapSound);
					return;
				}
			}

			// Only reached when nothing above was hit, so any building, spot or hero selection is
			// dropped before the terrain is handled.
			UntapSelectedSpot();
			
			// Tap Map
			if(Singleton<MiniGameRealTime>.instance.timeScale > 0 && touchStartedOnMap && TutorialState.currentStep != TutorialState.Step.MissionA_UseSupportCard)
			{
				// Terrain tap
				Vector2 tapTargetPosition = VectorUtils.GetPosition2D(minigameCamera.ScreenToWorldPoint(mousePosition));
				if (DisposableSingleton<MiniGameManager>.instance.terrainTapHandler != null)
				{
					NavMesh2DBehaviour nmb = NavMesh2D.GetNavMeshObject();
					NavMesh2DNode closestNode = null;
					if (nmb != null)
					{
						closestNode = nmb.ClosestNodeTo(tapTargetPosition);
					}
					
					// isClick is true only when the point lies inside a path polygon and the
					// navmesh exists and returns a closest node.
					bool isClick = CollidesWithPathColliders(tapTargetPosition) && closestNode != null;

					DisposableSingleton<MiniGameManager>.instance.terrainTapHandler.reactToTap((Vector3)tapTargetPosition, isClick);
				}
			}
		}
	}
	
	/// <summary>
	/// Unlike AlternateTap, existing selections come first here, and the entity order is hero,
	/// troop, tower, debris, spot, interactive element. The UI selection is cleared once, before
	/// any raycast.
	/// </summary>
	private void Tap(Vector3 mousePosition)
	{
		// Selected heroes
		if (selectedHeroes.Count > 0)
		{
			ProcessSelectedHeroesInstruction(mousePosition);
			DisposableSingleton<UIManager>.instance.UnselectUI();
			return;
		}

		// Selected tower in edit mode
		if (selectedBuilding as SpawnerTowerEntity != null && (selectedBuilding as SpawnerTowerEntity).isEditModeEnabled)
		{
			ProcessSelectedTowerInstruction(mousePosition);
			return;
		}

		DisposableSingleton<UIManager>.instance.UnselectUI();
		Ray ray = minigameCamera.ScreenPointToRay(mousePosition);
		RaycastHit hit = new RaycastHit();
		
		// ============================================ POINT AND CLICK TOUCH DETECTION =================================================
		
		// Hero
		foreach (HeroEntity hero in DisposableSingleton<EntityFactory>.instance.heroes)
		{
			if (hero == null || hero.deadFlag)
			{
				continue;
			}
			if (hero.tapCollider.Raycast(ray, out hit, DisposableSingleton<Director>.instance.miniGameCamera.farClipPlane))
			{
				if (!TutorialState.IsDone && TutorialState.currentStep == TutorialState.Step.MissionB_SelectHero)
				{
					Reporting.TutorialStep("VaderSelectedClick_hero", 37, string.Empty);
				}
				
				hero.OnTap();
				
				// SFX for hero: tap
				Singleton<AudioManager>.instance.PlaySfx(defaultHeroTapSound);
				return;
			}
		}

		// Troop
		foreach (CharacterEntity troop in DisposableSingleton<EntityFactory>.instance.characters)
		{
			if (troop == null || troop.deadFlag)
			{
				continue;
			}

			if (troop.tapCollider.Raycast(ray, out hit, DisposableSingleton<Director>.instance.miniGameCamera.farClipPlane))
			{
				troop.OnTap();
				return;
			}
		}

		// Tower
		foreach (TowerEntity tower in DisposableSingleton<EntityFactory>.instance.towers)
		{
			if (tower == null)
			{
				continue;
			}
			if (tower.tapCollider.Raycast(ray, out hit, DisposableSingleton<Director>.instance.miniGameCamera.farClipPlane))
			{
				tower.OnTap();
				
				// SFX for tower: tap
				Singleton<AudioManager>.instance.PlaySfx(defaultTowerTapSound);
				return;
			}
		}

		// debris handling
		foreach (DebrisEntity debrisEntity in DisposableSingleton<EntityFactory>.instance.debrisEntities)
		{
			if (debrisEntity == null)
			{
				continue;
			}
			
			if (debrisEntity.tapCollider.Raycast(ray, out hit, DisposableSingleton<Director>.instance.miniGameCamera.farClipPlane))
			{
				debrisEntity.OnTap();
				
				// Audio SFX which plays when debris entity is tapped
				Singleton<AudioManager>.instance.PlaySfx(defaultTowerTapSound);
				return;
			}
		}

		// BuildableSpot
		foreach (BuildableSpot spot in DisposableSingleton<MissionController>.instance.map.buildableSpots)
		{
			if (!spot.enabled)
			{
				continue;
			}
			if (spot.collider.Raycast(ray, out hit, DisposableSingleton<Director>.instance.miniGameCamera.farClipPlane))
			{
				spot.OnTap();
				
				// SFX for buildableSpot: tap
				Singleton<AudioManager>.instance.PlaySfx(defaultBuildableSpotTapSound);
				return;
			}
		}

		// Interactive stuff (like campfires)
		foreach (IEActivator ea in DisposableSingleton<MissionController>.instance.interactiveElements)
		{
			if (ea == null)
			{
				continue;
			}

			if (ea.tapCollider.Raycast(ray, out hit, DisposableSingleton<Director>.instance.miniGameCamera.farClipPlane))
			{
				ea.OnTap();
				return;
			}
		}
		// Reached only when no entity collider was hit.
		UntapSelectedSpot();
		
		// Terrain tap
		if(Singleton<MiniGameRealTime>.instance.timeScale > 0 && touchStartedOnMap && TutorialState.currentStep != TutorialState.Step.MissionA_UseSupportCard)
		{
			// Terrain taps need the game running (timeScale above zero), a press that began on the
			// map, and a tutorial step other than using the support card.
			Vector2 tapTargetPosition = VectorUtils.GetPosition2D(minigameCamera.ScreenToWorldPoint(mousePosition));
			if (DisposableSingleton<MiniGameManager>.instance.terrainTapHandler != null)
			{
				NavMesh2DBehaviour nmb = NavMesh2D.GetNavMeshObject();
				NavMesh2DNode closestNode = null;
				if (nmb != null)
				{
					closestNode = nmb.ClosestNodeTo(tapTargetPosition);
				}
				
				bool isClick = CollidesWithPathColliders(tapTargetPosition) && closestNode != null;
				
				DisposableSingleton<MiniGameManager>.instance.terrainTapHandler.reactToTap((Vector3)tapTargetPosition, isClick);
			}
		}
	}
	
	private void PlayDefaulMapSound()
	{
		// Plays only when a clip has been assigned.
		if (defaultMapTapSound != null)
		{
			// SFX default map tap
			Singleton<AudioManager>.instance.PlaySfx(defaultMapTapSound);
		}
	}

	/// <summary>
	/// During the tutorial, untapping is allowed only at the four listed steps; once the tutorial
	/// is done it always runs. A selected building takes precedence over a spot, and all heroes are
	/// untapped as well.
	/// </summary>
	public void UntapSelectedSpot()
	{
		if (!TutorialState.IsDone &&
		    TutorialState.currentStep != TutorialState.Step.MissionA_TapTowerSlot2 && 
		    TutorialState.currentStep != TutorialState.Step.MissionA_TapFirstWave &&
		    TutorialState.currentStep != TutorialState.Step.MissionA_TapTowerSlot3 &&
		    TutorialState.currentStep != TutorialState.Step.MissionB_PrepareDefenses)
		{
			Log.Debug("UntapSelectedSpot blocked for tutorial");
			return;
		}

		if (selectedBuilding != null)
		{
			selectedBuilding.OnUnTap();
			
			// Audio SFX which plays when the selected building is untapped
			Singleton<AudioManager>.instance.PlaySfx(defaultTowerUnTapSound);
		}
		else if (selectedSpot != null) 
		{
			selectedSpot.OnUnTap();
		}
		UntapAllHeroes();
	}

	/// <summary>
	/// Untaps the previous selection before storing the new building, so OnUnTap reaches the old
	/// building and not the new one.
	/// </summary>
	public void SelectBuilding(IBuilding building)
	{
		Log.Debug("SelectBuilding");
		UntapAllHeroes();
		UntapSelectedSpot();
		selectedBuilding = building;
	}

	/// <summary>
	/// Same ordering as SelectBuilding: the old selection is untapped before the new spot is
	/// stored.
	/// </summary>
	public void SelectSpot(BuildableSpot spot)
	{
		UntapAllHeroes();
		UntapSelectedSpot();
		selectedSpot = spot;
	}

	/// <summary>
	/// A tap inside a path polygon becomes the spawner tower's guard centre; a tap outside shows a
	/// ground cross there instead.
	/// </summary>
	private void ProcessSelectedTowerInstruction(Vector3 mousePosition) 
	{
		SpawnerTowerEntity spawnerTower = selectedBuilding as SpawnerTowerEntity;

		if (spawnerTower == null) 
		{
			return;
		}

		// check collision with valid spots for the tower
		Vector2 tapTargetPosition = VectorUtils.GetPosition2D(minigameCamera.ScreenToWorldPoint(mousePosition));
		if (CollidesWithPathColliders(tapTargetPosition)) 
		{
			spawnerTower.SetCenterGuardPos(tapTargetPosition);
		}
		else
		{
			// show invalid target in the location where the tap was performed
			DisposableSingleton<UIManager>.instance.ShowGroundCross(tapTargetPosition);
		}
	}

	/// <summary>
	/// Moves the selected living heroes to the tapped world point, after the tutorial filter and
	/// the path-polygon check have passed.
	/// </summary>
	private void ProcessSelectedHeroesInstruction(Vector3 mousePosition) 
	{
		Vector2 tapTargetPosition = VectorUtils.GetPosition2D(minigameCamera.ScreenToWorldPoint(mousePosition));
		
		// Avoid any position other than the currently requested one for the tutorial battle
		if (!TutorialState.IsDone)
		{
			float distToTarget = (tapTargetPosition - TutorialMissionBController.targetPos).magnitude;
			
			// At the move-hero step, a tap within 70 world units of the tutorial target snaps to
			// that target and advances the tutorial; the spawn-more-heroes step lets any tap
			// through.
			if (TutorialState.currentStep == TutorialState.Step.MissionB_MoveHero && distToTarget < 70f)
			{
				tapTargetPosition = TutorialMissionBController.targetPos;
				TutorialState.Advance();
			}
			else if (TutorialState.currentStep == TutorialState.Step.MissionB_SpawnMoreHeroes)
			{
			}
			else
			{
				Log.Debug("ProcessSelectedHeroesInstruction blocked by tutorial");
				return;
			}
		}
		
		// check collision with valid spots for heroes
		if (!CollidesWithPathColliders(tapTargetPosition))
		{
			// show invalid target in the location where the tap was performed
			DisposableSingleton<UIManager>.instance.ShowGroundCross(tapTargetPosition);
			return;
		}
		
		if(Singleton<MiniGameRealTime>.instance.timeScale > 0)
		{
			if(DisposableSingleton<MiniGameManager>.instance.terrainTapHandler != null)
			{
				// The terrain handler is called with isClick true because the point already passed
				// the path-polygon check.
				DisposableSingleton<MiniGameManager>.instance.terrainTapHandler.reactToTap((Vector3)tapTargetPosition, true);
			}
		}
		
		// Always reset current skill while this method is called.
		// This method is called either while selected unit/hero is told to move to a new targest, or when it's asked to switch attack behavior
		DisposableSingleton<UIManager>.instance.ChangeSkillString(null);

		// Move all selected heroes
		List<HeroEntity> heroEntities = new List<HeroEntity>();
		// Walks the list backwards, skipping null and dead heroes, so heroEntities holds the
		// living heroes in reverse order of selection.
		for (int i = selectedHeroes.Count - 1; i >= 0; --i)
		{
			HeroEntity hero = selectedHeroes[i];
			if (hero == null || hero.deadFlag)
			{
				continue;
			}
			
			heroEntities.Add(hero);
		}
		if (heroEntities.Count > 1)
		{
			//NOTE: Selected heroes will move to a circle around clicked point
			int selectedHeroCount = heroEntities.Count;
			for (int n = 0; n < selectedHeroCount; n++)
			{
				// Spreads the heroes evenly on a circle of radius 25. For example, three heroes
				// get angles 0, 120 and 240 degrees, giving offsets of about (25,0), (-12.5,21.7)
				// and (-12.5,-21.7).
				float angle = 2 * Mathf.PI * n / (selectedHeroCount);
				Vector2 shifting = new Vector2(Mathf.Cos(angle), Mathf.Sin(angle)) * 25;

				// pass the navmesh point and the original point into the call to the getValidPathMethod.  if navmesh hits a
				// collider, the original location will be considered instead during the call.
				heroEntities[n].GoToPosition(GetValidPath(heroEntities[n].position2D, tapTargetPosition, shifting));
			}
		}
		else if (heroEntities.Count == 1)
		{
			// A lone hero goes to the exact tapped point, with no offset.
			heroEntities[0].GoToPosition(tapTargetPosition);
		}
	}
	
	// Get valid path (and smooth it) by comparing path, collider and last known location of the smoothed path
	// Patterned off of NavMesh2DBehaviour.NodeTransitionableTo()
	private Vector2 GetValidPath(Vector2 currentPosition, Vector2 targetPosition, Vector2 delta)
	{
		// the landingtarget accounts for adding on "delta" which is meant to shift heroes in a circular pattern outside the original tap point
		if (!CollidesWithPathColliders(targetPosition + delta))
		{
			// If the shifted point lies outside every path polygon, the hero goes to the unshifted
			// tapped point instead.
			return targetPosition;
		}
		
		// Otherwise the navmesh smoothed path to the shifted point is computed, and its last
		// vertex becomes the destination.
		List <Vector2> pathVectors = NavMesh2D.GetSmoothedPath(currentPosition, targetPosition + delta);
		
		// don't break because the path would be null
		if (pathVectors == null || pathVectors.Count == 0)
		{
			// A null or empty path also falls back to the unshifted tapped point.
			return targetPosition;
		}
		
        return pathVectors[pathVectors.Count - 1];
	}

	private Vector2 CalculateCameraPoint(Vector3 mousePosition)
	{
		// Maps pixels to camera units using the orthographic view size. For example, with size 5,
		// aspect 16:9 and a 1920x1080 screen, the view is 10 by about 17.78 units, so pixel
		// (960,540) maps to about (8.89,5).
		float height = DisposableSingleton<Director>.instance.camerasOrthographicSize * 2f;
		float width = DisposableSingleton<Director>.instance.camerasOrthographicSize * DisposableSingleton<Director>.instance.camerasAspect * 2f;
		Vector3 retorno = new Vector3(mousePosition.x, mousePosition.y, 0);
		return Vector2.Scale(new Vector2(retorno.x, retorno.y), new Vector2(width / Screen.width, height / Screen.height));
	}

	/// <summary>
	/// With unselectOthers, any building or spot selection and all heroes are untapped before
	/// adding; adding a hero that is already selected does nothing.
	/// </summary>
	public void SelectHero(HeroEntity hero, bool unselectOthers = true)
	{
		if (unselectOthers)
		{
			UntapSelectedSpot();
		}
		
		if (this.selectedHeroes.Contains(hero))
		{
			return;
		}
		
		this.selectedHeroes.Add(hero);
	}

	/// <summary>
	/// Returns false without changes when the hero was not selected.
	/// </summary>
	public bool UnselectHero(HeroEntity hero)
	{
		if (!this.selectedHeroes.Contains(hero))
		{
			return false;
		}
		this.selectedHeroes.Remove(hero);
		return true;
	}
	
	public void UnSelectAllHeroesExcepThis(HeroEntity hero)
	{
		if (this.selectedHeroes == null)
		{
			return;
		}
		
		if (this.selectedHeroes.Count == 0)
		{
			return;
		}
		
		// FindAll builds a separate list, so changes to selectedHeroes inside OnUnTap do not
		// disturb the loop below.
		List<HeroEntity> toUnselect = this.selectedHeroes.FindAll(delegate(HeroEntity w) {
			return (w != hero);
		});
		
		foreach (HeroEntity heroEntity in toUnselect)
		{
			heroEntity.OnUnTap();
		}
	}

	public void UntapAllHeroes()
	{
		// Iterates backwards so that removals from selectedHeroes during OnUnTap do not skip
		// entries.
		for (int i = selectedHeroes.Count - 1; i >= 0; --i)
		{
			HeroEntity hero = selectedHeroes[i];
			hero.OnUnTap();
		}
		
		// Audio SFX when hero is UnTapped
		if (selectedHeroes.Count > 0)
		{
			// Count is read after the OnUnTap calls have run.
			Singleton<AudioManager>.instance.PlaySfx(defaultHeroUnTapSound);
		}
	}
	
	/// <summary>
	/// Adds every hero not yet selected, without untapping anything. For each one it turns on the
	/// hero's selector object and its UI icon, then clears the skill string once.
	/// </summary>
	public void TapAllHeroes()
	{
		List<HeroEntity> heroes = DisposableSingleton<EntityFactory>.instance.heroes;
		if (heroes == null || heroes.Count == 0)
		{
			return;
		}
		
		foreach (HeroEntity heroEntity in heroes)
		{
			if (IsHeroSelected(heroEntity))
			{
				continue;
			}
			
			DisposableSingleton<InputManager>.instance.SelectHero(heroEntity, false);
			heroEntity.entityPrefabBehaviour.heroSelector.SetActive(true);
			DisposableSingleton<UIManager>.instance.heroIconSelectorUIManager.SelectHeroIconSelector(heroEntity, false);
		}
		
		DisposableSingleton<UIManager>.instance.ChangeSkillString(null);
	}
	
	public bool IsHeroSelected(HeroEntity hero)
	{
		return selectedHeroes.IndexOf(hero) > -1;
	}

	/// <summary>
	/// This is used to determine if mouse clicker is a valid spot for a hero to go touch. If true,
	/// the hero can go towards that position
	/// </summary>
	public bool CollidesWithPathColliders(Vector2 mousePosition2D)
	{
		// True if any map path polygon contains the point; an empty polygon list gives false.
		foreach (PolygonCollider2D polyCollider in DisposableSingleton<MissionController>.instance.map.polygons2D)
		{
			if (polyCollider.OverlapPoint(mousePosition2D))
			{
				return true;
			}
		}

		return false;
	}

	public void BeginFiringSkill(HeroEntity h)
	{
		// The flag is set before the skill's OnStart runs, so it is already true while OnStart
		// executes.
		isFiringSkill = true;
		h.activeSkill.applyMethod.OnStart();
	}
}
