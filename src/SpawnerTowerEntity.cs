/*
 * Runs a tower that fights through spawned units instead of attacking. On placement it reserves
 * spawnAmount slots and puts the guard center 80 units along the spot's up direction. It fills
 * slots one at a time via SpawnCoroutine, each unit walking out through the nearest exit point.
 * Guard positions lie evenly on a 25-unit circle around the center and are handed out from
 * freeGuardPositions. Dead units return their position and respawn after spawnDelay while the
 * tower is active. isBusy keeps spawning, the tower's animations and upgrades from overlapping,
 * and edit mode lets the player move the center within an ellipse sized by detectionRange.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpawnerTowerEntity : TowerEntity
{
	/// <summary>
	/// One slot per spawnAmount; null means empty. The index is the slot identity used for
	/// respawning and upgrades.
	/// </summary>
	private List<SpawnEntity> spawns;
	public float nextSpawnTime;
	
	/// <summary>
	/// Pool of unclaimed guard points; each assignment takes the first entry.
	/// </summary>
	private List<Vector2> freeGuardPositions = new List<Vector2>();
	
	private Vector2 spawnPos;
	private Vector2 _centerGuardPos;

	public bool isEditModeEnabled;
	
	public override AttackType attackType
	{
		get
		{
			return AttackType.NONE;
		}
	}
	
	private int spawnAmount
	{
		get
		{
			return towerDM.spawnAmount;
		}
	}
	
	private float spawnDelay
	{
		get
		{
			return towerDM.spawnDelay;
		}
	}

	public override bool showRangeOnTap
	{
		get
		{
			return false;
		}
	}

	protected Vector2 centerGuardPos
	{
		get
		{
			return _centerGuardPos;
		}
		// Any assignment, even of the same value, rebuilds every guard point and redistributes
		// them to live units.
		set
		{
			_centerGuardPos = value;
			UpdateGuardPositions();
		}
	}

	/// <summary>
	/// Arena-timed towers start in the inactive state and subscribe to state changes. Other towers
	/// begin spawning right away.
	/// </summary>
	protected override void OnTowerPlaced()
    {
        spawns = new List<SpawnEntity>();
        for (int i = 0; i < spawnAmount; ++i)
        {
            spawns.Add(null);
        }
		
		centerGuardPos = position2D + 80f * VectorUtils.GetPosition2D(occupiedSpot.transform.up);
		
		spawnPos = position2D;

        if (arenaTimedTowerComponent != null)
        {
            assetController.ConfigureArenaMode(entityPrefabBehaviour.particlesContainer);
            HandleonTowerStateChange(false);
            arenaTimedTowerComponent.onTowerStateChange += HandleonTowerStateChange;
        }
        else
        {
            StartCoroutine(CreateMissingSpawnsCoroutine());
        }
    }
    /// <summary>
    /// Deactivation kills every living unit; activation starts refilling empty slots.
    /// </summary>
    protected override void HandleonTowerStateChange(bool isActive)
    {
        base.HandleonTowerStateChange(isActive);

        if (isActive == false)
        {
            for (int i = 0; i<spawns.Count; ++i)
            {
                if (spawns[i] != null && !spawns[i].deadFlag)
                {
                    spawns[i].InstaKill(new AttackParams());
                }
            }
        }
        else
        {
            StartCoroutine(CreateMissingSpawnsCoroutine());
        }
    }

    /// <summary>
    /// Waits until the tower is idle and active, then fills empty slots one after another, each
    /// spawn finishing before the next begins.
    /// </summary>
    private IEnumerator CreateMissingSpawnsCoroutine()
    {
        while (isBusy || isActive == false)
        {
            yield return null;
        }

        for (int i = 0; i < spawns.Count; ++i)
        {
            if (spawns[i] != null)
            {
                continue;
            }

            yield return StartCoroutine(SpawnCoroutine(i));
        }
    }
	
	/// <summary>
	/// Waits for the tower to be free, plays the open animation and aborts if an upgrade starts or
	/// the slot got filled meanwhile. Caster type Tower and the tower id are written onto the data
	/// object from ClientDataModel. With no caster reference, Tower maps to the PLAYER team in
	/// SpawnEntity.
	/// </summary>
	private IEnumerator SpawnCoroutine(int index)
	{
		while (isBusy || isUpgrading || isActive == false)
		{
			yield return null;
		}
		
		isBusy = true;
		
		bool waiting = true;
		PlayAnimation(BaseAssetController.AnimationId.open, (bool s) =>
		{
			waiting = false;
		});
		
		while (waiting && !isUpgrading)
		{
			yield return null;
		}
		
		if (isUpgrading)
		{
			isBusy = false;
			yield break;
		}
		
		if (spawns[index] != null)
		{
			isBusy = false;
			yield break;
		}
		
		SpawnEntity spawn = null;
		EntityFactory.CreateSpawnParams spawnParams = new EntityFactory.CreateSpawnParams();
		spawnParams.spawnDM = ClientDataModel.current.spawnsDM[towerDM.spawnEntityId];
		spawnParams.spawnDM.casterEntityType = EntityType.Tower;
		spawnParams.spawnDM.casterEntityId = towerDM.id;
		spawnParams.level = towerInstance.level;
		spawnParams.position2D = spawnPos;
		spawnParams.lifeTimeSeconds = 0f;
		DisposableSingleton<EntityFactory>.instance.CreateSpawn(spawnParams, (SpawnEntity s) =>
		{
			spawn = s;
		});
		while (spawn == null)
		{
			yield return null;
		}
		
		// A spawn created under older data than the tower's current spawnEntityId (after an
		// upgrade) is discarded without filling the slot.
		if (spawn.spawnDM.id != towerDM.spawnEntityId)
		{
			spawn.Die(false);
			isBusy = false;
			yield break;
		}
		
		// The guard point is assigned before walking, because the exit point is chosen as the one
		// nearest that guard point.
		spawns[index] = spawn;
		spawn.onDeath += OnSpawnDead;
		AssignFreeGuardPosition(spawn);

        Vector2 nearestExitPoint = GetNearestExitPoint(spawn.guardPosition);
		yield return StartCoroutine(spawn.GoToGuardPositionFirstRun(nearestExitPoint));
		
		yield return StartCoroutine(Singleton<MiniGameRealTime>.instance.Wait(0.4f));
		
		if (isUpgrading)
		{
			isBusy = false;
			yield break;
		}

		waiting = true;
		PlayAnimation(BaseAssetController.AnimationId.close, (bool s) =>
		{
			waiting = false;
		});
		
		while (waiting && !isUpgrading)
		{
			yield return null;
		}
		
		isBusy = false;
	}

    /// <summary>
    /// A minSqrDistance of 0 marks that no exit has been measured yet. Without exit points, the
    /// position itself is returned so the unit walks nowhere extra.
    /// </summary>
    private Vector2 GetNearestExitPoint(Vector2 position)
    {
        float minSqrDistance = 0f;
        Vector2 nearestExitPoint = position;
        
        Transform[] exitPoints = (assetController as Spawner3DAssetController).exitPoints;
		if (exitPoints == null || exitPoints.Length == 0)
		{
		    return position;
		}
		
		for (int i = exitPoints.Length - 1; i >= 0; --i)
        {
            Vector2 exitPosition = VectorUtils.GetPosition2D(exitPoints[i]);
            float sqrDistance = (position - exitPosition).sqrMagnitude;
            if (minSqrDistance == 0 || sqrDistance < minSqrDistance)
            {
                minSqrDistance = sqrDistance;
                nearestExitPoint = exitPosition;
            }
        }
		
		return nearestExitPoint;
    }
	
	/// <summary>
	/// Polls each frame and gives up if something else filled the slot first. Example: time 10 and
	/// spawnDelay 5 means the spawn is attempted once time reaches 15.
	/// </summary>
	private IEnumerator WaitToReSpawnCoroutine(int index)
	{
		float nextSpawnTime = Singleton<MiniGameRealTime>.instance.time + spawnDelay;

        do
        {
		    yield return null;
            if (spawns[index] != null)
            {
                yield break;
            }

        }
        while (Singleton<MiniGameRealTime>.instance.time < nextSpawnTime);
		
		StartCoroutine(SpawnCoroutine(index));
	}
	
	/// <summary>
	/// Returns the guard point to the pool and unsubscribes. It clears the slot and schedules a
	/// respawn only while the tower is active.
	/// </summary>
	private void OnSpawnDead(InteracterEntity interacter)
	{
		SpawnEntity spawn = interacter as SpawnEntity;
		freeGuardPositions.Add(spawn.guardPosition);
		spawn.onDeath -= OnSpawnDead;
		int index = spawns.IndexOf(spawn);
		spawns[index] = null;
		
		if (isActive)
		{
			StartCoroutine(WaitToReSpawnCoroutine(index));
		}
	}

	/// <summary>
	/// Unsubscribing before Die keeps OnSpawnDead from freeing slots or scheduling respawns during
	/// the sale.
	/// </summary>
	public override void OnSell()
	{
		foreach (SpawnEntity spawn in spawns)
		{
			if (spawn != null)
			{
				spawn.onDeath -= OnSpawnDead;
				spawn.Die(false);
			}
		}
		base.OnSell();
	}

	/// <summary>
	/// Requires at least one free point, since the List indexer throws on an empty list.
	/// </summary>
	private void AssignFreeGuardPosition(SpawnEntity spawn)
	{
		Vector2 nextFreeGuardPosition = freeGuardPositions[0];
		freeGuardPositions.RemoveAt(0);
		spawn.SetGuardPosition(nextFreeGuardPosition, centerGuardPos);
	}
	
	/// <summary>
	/// Example with spawnAmount 3: angles of 0, 120 and 240 degrees give offsets (25,0),
	/// (-12.5,21.65) and (-12.5,-21.65) from the center. Live units then claim points in slot
	/// order, and the rest stay free for new spawns.
	/// </summary>
	private void UpdateGuardPositions()
	{
		freeGuardPositions.Clear();
		for (int i = 0; i < spawnAmount; i++)
		{
			float angle = 2 * Mathf.PI * i / spawnAmount;
			var newFreeGuardPosition = new Vector2(Mathf.Cos(angle), Mathf.Sin(angle)) * 25f;
			freeGuardPositions.Add(centerGuardPos + newFreeGuardPosition);
		}
		
		foreach (SpawnEntity spawn in spawns)
		{
			if (spawn != null)
			{
				AssignFreeGuardPosition(spawn);
			}
		}
	}
	
	public override void OnUnTap()
	{
		base.OnUnTap();
		SetEditMode(false);
	}
	
	/// <summary>
	/// A point is accepted only inside the area and at least entityRadius from the tower. Then the
	/// center moves, the selection closes and every live unit is sent back. Otherwise a ground
	/// cross marks the rejected spot.
	/// </summary>
	public void SetCenterGuardPos(Vector2 pos2D)
	{
		SetEditMode(false);
		
		float sqrDistance = (pos2D - position2D).sqrMagnitude;
		if (IsPointWithinArea(pos2D) && sqrDistance >= entityRadius * entityRadius)
		{
			DisposableSingleton<UIManager>.instance.ShowGroundFlag(pos2D, true);
			centerGuardPos = pos2D;
			OnUnTap();
			foreach (SpawnEntity spawn in spawns)
			{
				if (spawn == null)
				{
					continue;
				}
				
				spawn.OnGuardPositionChanged();
			}
		}
		else
		{
			DisposableSingleton<UIManager>.instance.ShowGroundCross(pos2D);
		}
	}
	
	/// <summary>
	/// Tests an ellipse with horizontal semi-axis detectionRange and vertical semi-axis
	/// detectionRange * cos(45°), about 0.707 of it. Example: range 100 accepts (100,0) and (0,70)
	/// but rejects (0,71).
	/// </summary>
	public bool IsPointWithinArea(Vector2 pos2D)
	{
		Vector2 relativePos = pos2D - position2D;
		float angle = Mathf.Atan2(relativePos.y / Mathf.Cos(Mathf.PI/4), relativePos.x);
		float max_relativePosX = Mathf.Abs(detectionRange * Mathf.Cos(angle));
		float max_relativePosY = Mathf.Abs(detectionRange * Mathf.Sin(angle) * Mathf.Cos(Mathf.PI/4));
		return Mathf.Abs(relativePos.x) <= max_relativePosX && Mathf.Abs(relativePos.y) <= max_relativePosY;
	}

	/// <summary>
	/// On, it shows the current center flag and a red range outline; off, it hides both.
	/// </summary>
	private void SetEditMode(bool enabled)
	{
		isEditModeEnabled = enabled;
		if (enabled)
		{
			DisposableSingleton<UIManager>.instance.ShowGroundFlag(centerGuardPos, false);
			occupiedSpot.ShowRangeIndicator(detectionRange, Color.red);
		}
		else
		{
			occupiedSpot.HideRangeIndicator();
			DisposableSingleton<UIManager>.instance.HideGroundFlag();
		}
	}
	
	public void EditUnitPlacement()
	{
		DisposableSingleton<BuildableSpotDisplayFactory>.instance.RemoveActualBuildableSpotDisplay();
		
		SetEditMode(true);
		Singleton<AudioManager>.instance.PlaySfx(DisposableSingleton<InputManager>.instance.defaultSpawnTowerEditEmplacement);
	}

	public override void OnTap()
	{
		Log.Debug("SpawnerTowerEntity.OnTap()... isEditModeEnabled" + isEditModeEnabled);
		// Tapping the already selected tower while editing only leaves edit mode.
		if (DisposableSingleton<InputManager>.instance.selectedBuilding as SpawnerTowerEntity == this && isEditModeEnabled)
		{
			SetEditMode(false);
		}
		else
		{
			base.OnTap();
		}
	}

	/// <summary>
	/// Runs the base upgrade separately and polls until towerDM changes. With missing spawn data it
	/// logs and stops, leaving units as they are. Otherwise it adds slots, upgrades each live unit
	/// with the new data and fills empty slots.
	/// </summary>
	protected override IEnumerator UpgradeCoroutine(TowerDM upgradeDM, int upgradeCost)
	{
        StartCoroutine(base.UpgradeCoroutine(upgradeDM, upgradeCost));

        while (towerDM.id != upgradeDM.id)
		{
			yield return null;
		}
		
		if (!ClientDataModel.current.spawnsDM.ContainsKey(towerDM.spawnEntityId))
		{
			Log.Error("Upgrade: missing spawnDM of key: " + towerDM.spawnEntityId);
			yield break;
        }

        if (spawnAmount > spawns.Count)
        {
            while (spawns.Count < spawnAmount)
            {
                spawns.Add(null);
            }

            // Self-assignment triggers the setter, rebuilding guard points for the new
            // spawnAmount.
            centerGuardPos = _centerGuardPos;
        }

        foreach (SpawnEntity spawn in this.spawns)
		{
			if (spawn != null)
			{
				SpawnEntityDM newSpawnDm = ClientDataModel.current.spawnsDM[towerDM.spawnEntityId];
				newSpawnDm.casterEntityType = EntityType.Tower;
				newSpawnDm.casterEntityId = towerDM.id;
				spawn.Upgrade(newSpawnDm);
			}
		}

        StartCoroutine(CreateMissingSpawnsCoroutine());
	}

    protected override void ChangeDecoration()
    {
        // Skipped during arena events. The decoration loads only when the proxy exists and has no
        // prefab yet.
        if (DisposableSingleton<MiniGameManager>.instance.IsPlayingEventOfType(SWTDEventType.ARENA) == true)
        {
            return;
        }
        Spawner3DAssetController assetController_3d = assetController as Spawner3DAssetController;
        if (assetController_3d != null && assetController_3d.decorationProxy != null && assetController_3d.decorationProxy.Prefab == null)
        {
            AssetBundleInfo assetbundleInfo = DisposableSingleton<MiniGameManager>.instance.GetTowerDecorationAssetBundleinfo();
            StartCoroutine(assetController_3d.decorationProxy.ChangeAssetCoroutine(assetbundleInfo.assetName, assetbundleInfo.bundleId));
        }
    }
}
