/*
 * Lets the player pay coins to switch a tower on for a timed window. Configure must run before any
 * wave starts and before Activate, since every path uses towerEntity and towerDetails. Activate
 * checks and charges the wallet, reports the activation and starts a coroutine. The coroutine sets
 * isActive true, counts down on the mini-game clock while draining a fill bar, then sets it false.
 * Each isActive change sets the tower's busy flag, loads an on or off effect and raises
 * onTowerStateChange. At every wave start the tower's level is set to the mission level.
 */
using UnityEngine;
using System.Collections;

public class ArenaEventTimedTowerEntityComponent : MonoBehaviour
{
	public delegate void OnTowerStateChange(bool isActive);
	public event OnTowerStateChange onTowerStateChange;

	private TowerEntity towerEntity;
	private bool _isActive;
	public ArenaTowerSetupDetail towerDetails {	get; private set; }

	public void Start()
	{
		// The handler reads towerEntity, so Configure must already have been called when the first
		// wave starts.
		DisposableSingleton<MiniGameManager>.instance.onWaveStarted += HandleonWaveStarted;
	}

	private void HandleonWaveStarted (Wave waveInstance)
	{
		towerEntity.UpdateTowerLevel(DisposableSingleton<MiniGameManager>.instance.MissionLevel);
		Log.Debug(this, "New tower attack: {0}", towerEntity.attackDamage);
	}


	public bool isActive
	{
		get
		{
			return _isActive;
		}
		private set
		{
			_isActive = value;
			// inverse logic
			if(!_isActive)
			{
				// While inactive the tower is marked busy; while active it is not.
				towerEntity.isBusy = true;
				ShowTurnOffEffect();
			}
			else
			{
				towerEntity.isBusy = false;
				ShowTurnOnEffect();
			}
			// Raised after the busy flag and effect are applied, so listeners see the tower
			// already in its new state.
			if (onTowerStateChange != null)
				onTowerStateChange(value);
		}
	}

	void ShowTurnOnEffect()
	{
		LoadEffectById(ClientDataModel.current.arenaControlVarsDM.towerActivationEffect, towerEntity.characterParticles.transform);
	}

	void ShowTurnOffEffect()
	{
		LoadEffectById(ClientDataModel.current.arenaControlVarsDM.towerDeactivationEffect, towerEntity.characterParticles.transform);
	}

	void LoadEffectById(string generalAssetId, Transform parent)
	{
		// An empty id means no effect is configured, and an id missing from generalAssetsDM is
		// also skipped without loading anything.
		if(string.IsNullOrEmpty(generalAssetId))
			return;

		AssetScreenDM asset = ClientDataModel.current.generalAssetsDM.TryGetValue(generalAssetId);
		if(asset == null)
			return;

		var factory = AssetFactory.instance;
		factory.LoadAsset(new AssetFactory.AssetFactoryParams
			{
				assetName = asset.assetName,
				bundleId = asset.bundleId,
				parent = parent
			});

	}



	/// <summary>
	/// Seconds the current activation lasts, copied from activeTime at the start of each
	/// activation.
	/// </summary>
	public int timeToTurnOff { get; private set; }

	public void Configure(TowerEntity towerEntity, ArenaTowerSetupDetail towerDetails)
	{
		this.towerEntity = towerEntity;
		this.towerDetails = towerDetails;
	}

	public void Activate()
	{
		int towerActivationCost = towerDetails.towerCost;
		// An activation while the tower is already active is ignored before any charge.
		if(isActive)
			return;
		// Too few coins returns before any withdrawal, report or state change.
		if(DisposableSingleton<Wallet>.instance.coins < towerActivationCost)
			return;
		
		DisposableSingleton<Wallet>.instance.Withdraw(towerActivationCost);
		DisposableSingleton<MiniGameManager>.instance.reportGatherer.AddTowerActivation(towerEntity.towerDM.id);
		towerEntity.OnUnTap();
		StartCoroutine(StartActivationState());
	}

	private IEnumerator StartActivationState()
	{
		timeToTurnOff = towerDetails.activeTime;

		float elapsedTime = 0.0f;
		float currentSeconds = 0.0f;

		isActive = true;
		var display = DisposableSingleton<CharacterDisplayFactory>.instance.CreateGenericCharacterDisplay(towerEntity, CharacterDisplayItem.ItemType.OTHER);
		while(elapsedTime < timeToTurnOff)
		{
			yield return null;
			elapsedTime += Singleton<MiniGameRealTime>.instance.deltaTime;

			// currentSeconds jumps to the ceiling of elapsedTime, so the bar updates about once
			// per whole second. With activeTime 10 and a first frame of 0.02 s, currentSeconds
			// becomes 1 and the fill becomes 0.9. The next update waits until elapsedTime reaches
			// 1.
			if(elapsedTime >= currentSeconds)
			{
				currentSeconds = elapsedTime.CeilToInt();
				float percent = currentSeconds / towerDetails.activeTime;
				display.items[CharacterDisplayItem.ItemType.OTHER].UpdateFillRate(1 - percent);
			}
		}
		// The countdown display is removed before isActive goes false, and that change raises the
		// off effect and state event.
		DisposableSingleton<CharacterDisplayFactory>.instance.RemoveCharacterDisplayItem(display, CharacterDisplayItem.ItemType.OTHER);
		isActive = false;
	}
}
