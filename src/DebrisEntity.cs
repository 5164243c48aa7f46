/*
 * Obstacle that sits on a BuildableSpot and that the player can pay to clear. ConfigureCoroutine
 * must store the datamodel before InitCoroutine runs, since bundleId and assetName read from it.
 * Tapping selects the debris and shows its spot; Bomb checks the mission's cost table, charges the
 * wallet, deselects, frees the spot, raises onBombed, plays the death particle and destroys the
 * object one frame later. Each bomb costs more as more debris in the mission has been destroyed.
 */
using UnityEngine;
using System.Collections;

public class DebrisEntity : Entity, IBuilding
{
    public DebrisEntityDM debrisEntityDM;

    protected override int bundleId { get { return debrisEntityDM.bundleId; } }
    protected override string assetName { get { return debrisEntityDM.assetName; } }
    private BuildableSpot _occupiedSpot = null;
    public BuildableSpot occupiedSpot { get { return _occupiedSpot; } }

    public event System.Action<DebrisEntity> onBombed;
    
    public IEnumerator ConfigureCoroutine(DebrisEntityDM _debrisEntityDM)
    {
        debrisEntityDM = _debrisEntityDM;
        yield return StartCoroutine(InitCoroutine());
    }
    
    /// <summary>
    /// Clears the selection only if this debris is the one selected, but always removes the spot
    /// display.
    /// </summary>
    public override void OnUnTap()
    {
        Log.Debug("DebrisEntity.OnUnTap()");

        if (DisposableSingleton<InputManager>.instance.selectedBuilding as DebrisEntity == this)
        {
            DisposableSingleton<InputManager>.instance.selectedBuilding = null;
        }
        
        //Remove the temporal occupied spot display
        DisposableSingleton<BuildableSpotDisplayFactory>.instance.RemoveActualBuildableSpotDisplay();
    }

    public override void OnTap()
    {
        Log.Debug("DebrisEntity.OnTap()");

        DisposableSingleton<InputManager>.instance.SelectBuilding(this);

        //Set the occupied spot as actual
        DisposableSingleton<BuildableSpotDisplayFactory>.instance.CreateBuildableSpotDisplay(occupiedSpot);
    }

    /// <summary>
    /// The index is the number of debris already destroyed in the mission, with the last entry
    /// reused once the table runs out. For example, costs [10, 20, 40] with 5 destroyed give 40.
    /// The dictionary lookup assumes the mission key exists, which Bomb checks first.
    /// </summary>
    public int GetBombCost()
    {
        var debrisCosts = ClientDataModel.current.debrisCostsDM[DisposableSingleton<MiniGameManager>.instance.missionDM.id];

        int cost = 0;
        if (DisposableSingleton<MissionController>.instance.debrisDestroyedQuantity < debrisCosts.debrisCosts.Length)
        {
            cost = debrisCosts.debrisCosts[DisposableSingleton<MissionController>.instance.debrisDestroyedQuantity];
        }
        else
        {
        	Log.Warning("Missing debris cost... missionId: '" + DisposableSingleton<MiniGameManager>.instance.missionDM.id + "'  numDebrisDestroyed: '" + DisposableSingleton<MissionController>.instance.debrisDestroyedQuantity + "'");
            cost = debrisCosts.debrisCosts[debrisCosts.debrisCosts.Length-1];
        }

        return cost;
    }
    
    public void Bomb()
    {
        Log.Debug("DebrisEntity.Bomb()");
        
		if (!ClientDataModel.current.debrisCostsDM.ContainsKey(DisposableSingleton<MiniGameManager>.instance.missionDM.id))
		{
            Log.Error("Missing debrisCostsDM for missionId: '" + DisposableSingleton<MiniGameManager>.instance.missionDM.id + "'");
            return;
        }

        int cost = GetBombCost();

        // Not enough coins makes Bomb return without any change or message.
        if (DisposableSingleton<Wallet>.instance.coins < cost) {
            return;
        }
        DisposableSingleton<Wallet>.instance.Withdraw(cost);

        OnUnTap();
       
        // The spot is freed before onBombed so listeners already see it as available.
        occupiedSpot.Unoccupy();
        
        if (onBombed != null) 
        {
            onBombed(this);
        }
        
        PlayDeathParticle();

        // Destruction waits one frame, after the particle load has been requested.
        StartCoroutine(DestroyCoroutine());
    }
    
    private void PlayDeathParticle()
    {
        CharacterParticles particles = assetController.characterParticles;
        
        if (particles == null)
        {
            Log.Debug(gameObject.name + ": missing character particles");
            return;
        }
        
        if (particles.deathParticle == null)
        {
            Log.Warning(gameObject.name + ": missing death particles");
            return;
        }

		Singleton<AssetFactory>.instance.LoadAsset(new AssetFactory.AssetFactoryParams()
		{
			prefabGameObject = particles.deathParticle
		}, prefabProxyResult =>
		{
			var particleEffectConfig = prefabProxyResult.Prefab.GetComponent<CharacterDeathParticleOptions>();
			if(particleEffectConfig != null)
			{
				particleEffectConfig.ExecuteConfig(prefabProxyResult.Prefab);
			}
			else
			{
				//default config
				prefabProxyResult.Prefab.transform.parent = DisposableSingleton<MissionController>.instance.particlesContainer;
				// The position is read when the load callback runs.
				prefabProxyResult.Prefab.transform.position = GetCenterPosition3D();
			}
		});
    }

    private IEnumerator DestroyCoroutine()
    {
        yield return null;
        Destroy(gameObject);
    }

    /// <summary>
    /// A debris can occupy only one spot; a second call logs an error and is ignored.
    /// </summary>
    public void OccupySpot(BuildableSpot spot)
    {
        if (_occupiedSpot != null)
        {
            Log.Error("OccupySpot...hq is already occuping a spot.");
            return;
        }
        _occupiedSpot = spot;
        spot.Occupy(this);
    }
}
