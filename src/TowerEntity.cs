using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Custom behaviour for tower entities.
/// </summary>
public class TowerEntity : InteracterEntity, IBuilding {

    /// <summary>
    /// The tower instance that is bind to this TowerEntity.
    /// </summary>
    public TowerInstance towerInstance;

    private TowerDM _towerDM;
    private TowerClassInfo towerClassInfo;

    private int upgradeLvl;

    public bool isUpgrading = false;

	protected virtual IEnumerator UpgradeCoroutine(TowerDM upgradeDM, int upgradeCost) {
		if(DisposableSingleton<Wallet>.instance.Withdraw(upgradeCost)) {
			PlayTowerUpgradeSound(towerDM);
			isUpgrading = true;
			_towerDM = upgradeDM;
			_allSkillsDM = null;
			GetUpgrades();

			Log.Warning("isUpgrading true: " +  Singleton<MiniGameRealTime>.instance.time + "   " + _towerDM.id);
			this.occupiedSpot.isBusy = true;
			DisposableSingleton<EntityFactory>.instance.CreateHaloEffect(position2D, EntityFactory.EFFECT_TYPE.UPGRADING, delegate {
				this.occupiedSpot.isBusy = false;
			});
			while(this.occupiedSpot.isBusy) {
				yield return null;
			}

			Vector2 lastFacedDirectionTmp = assetController.lastFacedDirection;
			yield return StartCoroutine(SetDMCoroutine());
			Log.Debug("New tower type: {0}, attackType: {1}, dm:{2}", this._towerDM.towerType.ToString(),  this._towerDM.attackType.ToString(), this._towerDM);
		    if (this.onUpgrade != null)
                this.onUpgrade(++upgradeLvl);

			AsyncResult<GameObject> result = ConfigureRenderAsset();
			yield return StartCoroutine(result.WaitForCompletition());
			if(result.error) {
				isUpgrading = false;
				yield break;
			}

			Transform rangeTransform = this.transform.FindChild("Transformer/Colliders/RangeDetector");
			RangeDetector rangeDetector = rangeTransform.GetComponent<RangeDetector>();
			rangeDetector.Configure(detectionRange, false, false);

			ConfigureMainCollider();

			// Face same direction.
			assetController.FaceTowards(position2D + lastFacedDirectionTmp, position2D);
			ChangeDecoration();

			isUpgrading = false;
			UpdateNextAttackTime();
			isBusy = false;

        	if(_originatedFromPreBuilt == true) {
				if(DisposableSingleton<MiniGameManager>.instance.upgradedTowerSpots.ContainsKey(this.occupiedSpot.gameObject.name)) {
					UpgradedTowerSpots tempSpot = DisposableSingleton<MiniGameManager>.instance.upgradedTowerSpots[this.occupiedSpot.gameObject.name];
					List<string> tempIds = new List<string>(tempSpot.towers);
					tempIds.Add(_towerDM.id);
					tempSpot.towers = tempIds.ToArray();
					DisposableSingleton<MiniGameManager>.instance.upgradedTowerSpots[this.occupiedSpot.gameObject.name] = tempSpot;
				}
				else {
					UpgradedTowerSpots tempSpot = new UpgradedTowerSpots();
					List<string> tempIds = new List<string>();
					tempIds.Add(_towerDM.id);
					tempSpot.towers = tempIds.ToArray();
					DisposableSingleton<MiniGameManager>.instance.upgradedTowerSpots.Add(this.occupiedSpot.gameObject.name, tempSpot);
				}
			}
			Log.Debug("isUpgrading false: " +  Singleton<MiniGameRealTime>.instance.time);

			_wasPreBuilt = false;
			_alternativeSellPrice = -1;
		}
	}

    [HideInInspector]
    public ArenaEventTimedTowerEntityComponent arenaTimedTowerComponent;


    public bool isActive
    {
        get
        {
            if (arenaTimedTowerComponent == null)
            {
                return true;
            }
            else
            {
                return arenaTimedTowerComponent.isActive;
            }
        }
    }


	public TowerDM towerDM {
		get {
			return _towerDM;
		}
	}


    private List<TowerDM> _upgrades = new List<TowerDM>();
    private BuildableSpot _occupiedSpot;
    private int _attackDamage;
    private bool _wasPreBuilt = false;
    private bool _originatedFromPreBuilt = false;
    private int _alternativeSellPrice = -1;
    private bool _canSell = true;
    private bool _canUpgrade = true;

    public delegate void UpgradeHandler(int level);
    public event UpgradeHandler onUpgrade;

	public List<TowerDM> upgrades {
		get {
			return _upgrades;
		}
	}

	public BuildableSpot occupiedSpot {
		get {
            return _occupiedSpot;
		}
	}

	public override AttackType attackType {
		get {
			return _towerDM.attackType;
		}
	}

	protected override AttackType specialAttackType {
		get {
			return AttackType.NONE;
		}
	}

	protected override float normalAttackBulletSpeed {
		get {
			return _towerDM.bulletSpeed;
		}
	}

    public override bool NormalAttackIgnoresDodge {
        get {
            return towerDM.undodgeable;
        }
    }

    public override bool NormalAttackIgnoresArmor {
        get {
            return towerDM.armorPenetration;
        }
    }

    public override bool NormalAttackIgnoresShield {
        get {
            return towerDM.shieldPenetration;
        }
    }

    public override AttackSoundDM onStartNormalAttackSoundDM {
        get {
            return towerDM.onStartNormalAttackSoundDM;
        }
    }

    public override AttackSoundDM onStartSpecialAttackSoundDM {
        get {
            return towerDM.onStartSpecialattackSoundDM;
        }
    }

    public override AttackSoundDM onFireNormalAttackSoundDM {
        get {
            return towerDM.onFireNormalAttackSoundDM;
        }
    }

    public override AttackSoundDM onFireSpecialAttackSoundDM {
        get {
            return towerDM.onFireSpecialAttackSoundDM;
        }
    }

    public override AttackSoundDM onHitNormalAttackSoundDM {
        get {
            return towerDM.onHitNormalattackSoundDM;
        }
    }


	protected override float specialAttackBulletSpeed {
		get {
			return 0;
		}
	}
		
	public override IInteracterDM interacterDM {
		get {
			return towerDM;
		}
	}

	protected override string assetName {
		get {
		    AssetBundleInfo assetInfo;
            switch (DisposableSingleton<MiniGameManager>.instance.missionDM.missionType)
            {
                case MissionType.OBJECTIVE:
                case MissionType.ESCAPE:
                    WorldDM missionworldDm = DisposableSingleton<MiniGameManager>.instance.missionDM.worldDM;
                    assetInfo = towerDM.GetAssetInfo(missionworldDm.faction);
                    break;

                case MissionType.ARENA:
                    assetInfo = towerDM.GetAssetInfo(DisposableSingleton<MiniGameManager>.instance.model.arenaDm.faction);
                    break;

                default:
					return string.Empty;
            }

			return assetInfo.assetName;
		}
	}

	protected override int bundleId {
		get {	
			AssetBundleInfo  assetInfo;
			switch (DisposableSingleton<MiniGameManager>.instance.missionDM.missionType) {
				case MissionType.OBJECTIVE:
				case MissionType.ESCAPE:
					WorldDM missionworldDm = DisposableSingleton<MiniGameManager>.instance.missionDM.worldDM;
					assetInfo = towerDM.GetAssetInfo(missionworldDm.faction);
					break;

				case MissionType.ARENA:
					assetInfo = towerDM.GetAssetInfo(DisposableSingleton<MiniGameManager>.instance.model.arenaDm.faction);
					break;
					
				default:
					return -2;
			}

			return assetInfo.bundleId;
		}
	}

	public override float detectionRange {
		get {
			return Mathf.Max((towerDM.detectionRange + attackRangePlusQuantity), 0) * attackRangeFactor;
		}
	}

    public override float attackSpeed {
        get {
            return Math.Max((towerDM.attackSpeed + attackSpeedPlusQuantity), 0f) * attackSpeedFactor;
        }
    }

	public override bool useAutoAttack {
		get {
			return towerDM.useAutoAttack;
		}
	}

    public override float criticalChance {
        get {
            return Math.Max(criticalChancePlusQuantity, 0f) * criticalChanceFactor;
        }
    }

	public override float criticalDamage {
		get {
			return 0;
		}
	}

	public virtual bool showRangeOnTap {
		get {
			return true;
		}
	}

	public override int attackDamage {
		get {
			float damageTemp = (float)_attackDamage;
			damageTemp = Math.Max((damageTemp + attackDamagePlusQuantity), 0) * attackDamageFactor;
			return (int)Math.Ceiling(damageTemp);
		}
	}

    public int sellPrice {
        get {
            return _alternativeSellPrice >= 0 ? _alternativeSellPrice : towerDM.sellPrice;
        }
    }

    public bool canSell {
        get {
            return _canSell;
        }
    }

    public bool canUpgrade {
        get {
            return _canUpgrade;
        }
    }

    public bool wasPreBuilt {
        get {
            return _wasPreBuilt;
        }
    }


    private List<SkillDM> _allSkillsDM;
    public override List<SkillDM> allSkillsDM {
	    get
	    {
            if(_allSkillsDM != null)
                return _allSkillsDM;

            if(towerDM == null || string.IsNullOrEmpty(towerDM.skillId))
                return null;

            SkillDM dm = ClientDataModel.current.skillsDM.TryGetValue(towerDM.skillId);
            if (dm == null)
                return null;

	        _allSkillsDM = new List<SkillDM>();
	        _allSkillsDM.Add(dm);
	        return _allSkillsDM;
	    }
	}


	public override CharacterEntity targetCharacter {
		get {
			return _targetCharacter;
		}
		set {
			_targetCharacter = value;
		}
	}
				
	// Use this for initialization
	public IEnumerator ConfigureCoroutine (TowerInstance _towerInstance) {
		isBusy = true;
		towerInstance = _towerInstance;
		towerClassInfo =
		    Singleton<UserProfileManager>.instance.userProfile.GetTowerInfoByClass(_towerInstance.towerDM.towerClass,
		                                                                           ForceSide.NONE);
		this.team = Entity.TEAM.PLAYER;
		this._towerDM = _towerInstance.towerDM;

		GetUpgrades();

		yield return StartCoroutine(SetDMCoroutine());
		ChangeDecoration();

		RelicStatsManager relicManager = new RelicStatsManager(towerClassInfo.relics, RelicType.TOWER);
		ApplyRelic(relicManager);
		
		isBusy = false;
	}

    public void ConfigureFromArena()
    {
        if (arenaTimedTowerComponent != null)
        {
            _canSell = false;
            _canUpgrade = false;
            _wasPreBuilt = true;
            _originatedFromPreBuilt = true;
        }
    }

	public void ConfigureFromTowerSpot(PreBuiltEntityDM preBuiltEntityDM) {
		if(preBuiltEntityDM == null) {
			return;
		}

        _alternativeSellPrice = preBuiltEntityDM.sellPrice;
		_canSell = preBuiltEntityDM.sellable;

        if (canSell && _alternativeSellPrice >= 0)
        {
            _canUpgrade = false;
        }
        else
        {
            _canUpgrade = preBuiltEntityDM.upgradable;
        }

		_wasPreBuilt = true;
		_originatedFromPreBuilt = true;
	}

	public override IEnumerator FaceTowardsCoroutine(InteractTarget target, float deltaTime) {
		Vector2 position = target.GetEstimatedPosition2D(deltaTime);
		yield return StartCoroutine(assetController.FaceTowardsCoroutine(position, position2D));
	}

    protected virtual IEnumerator SetDMCoroutine() {
		_attackDamage = UserProfile.CalculateCachedAttack(towerInstance.level, this.towerDM);

		if(activeSkill != null) {
			DisposableSingleton<SkillFactory>.instance.RemoveSkill(this, activeSkill.datamodel);
		}

		if(wasPreBuilt == false) {
			DisposableSingleton<MiniGameManager>.instance.reportGatherer.AddTowerBuild(towerDM.id);

            TowerPlacement towerPlacement = new TowerPlacement();
            towerPlacement.towerId = towerDM.id;
            towerPlacement.placementTs = TimeUtility.ServerTs;
            DisposableSingleton<MiniGameManager>.instance.towerPlacements.Add(towerPlacement);
        }

		yield return StartCoroutine(InitCoroutine());

		if(!string.IsNullOrEmpty (_towerDM.skillId)) {
			//Add tower skill
			DisposableSingleton<SkillFactory>.instance.CreateSkill(this, ClientDataModel.current.skillsDM[_towerDM.skillId]);
        }
	}

	protected override void ConfigureRangeDetector () {
		base.ConfigureRangeDetector ();
        rangeDetector.transform.localPosition = new Vector3(0f, -this.entityRadius);
	}

	private void GetUpgrades() {
        upgrades.Clear();
		var towerDatabase = DisposableSingleton<MiniGameManager>.instance.availableTowersToBuild;
		foreach(TowerDM towerDMValue in towerDatabase.Values) {
			if(towerDMValue.required_TowerId == _towerDM.id) {
				upgrades.Add(towerDMValue);
            }
		}
	}

	public void Upgrade(TowerDM upgradeDM, int upgradeCost) {
		OnUnTap();

		if(isUpgrading) {
			Log.Error("Cannot upgrade while upgrading");
			return;
		}

		StartCoroutine(UpgradeCoroutine(upgradeDM, upgradeCost));
	}

	public override float GetAttackDamage() {
		return attackDamage;
	}

	protected virtual void OnTowerPlaced() {
		if(arenaTimedTowerComponent != null) {
			assetController.ConfigureArenaMode(entityPrefabBehaviour.particlesContainer);
			HandleonTowerStateChange(false);
			arenaTimedTowerComponent.onTowerStateChange += HandleonTowerStateChange;
		}

		// set initial rotation towards the point where the selecter was facing when it was created
		Vector2 lastFacedDirection = occupiedSpot.transform.TransformDirection(Vector3.up);
		FaceTowards(position2D + lastFacedDirection);
	}

	protected virtual void HandleonTowerStateChange(bool isActive) {
		assetController.SetArenaModeActive(isActive);
	}

	public void OccupySpot(BuildableSpot spot) {
		if (this._occupiedSpot != null) {
			Log.Error("TowerEntity.OccupySpot...tower is already occuping a spot.");
			return;
		}
			
		this._occupiedSpot = spot;
		spot.Occupy(this);
		OnTowerPlaced();
	}

	public override void OnTap() {
        Log.Warning("TowerEntity.OnTap() dm:{0}", towerDM.id);
		// quick solution for drawing tower range during mission B tutorial
		if (!TutorialState.IsDone) {
			if(TutorialState.currentStep != TutorialState.Step.MissionA_SelectRangeTower1 || this.occupiedSpot.gameObject.name != TutorialMissionAController.buildableSpotName1) {
				Log.Debug("TowerOnTap: blocked for tutorial");
				return;
			}
		}
			
		DisposableSingleton<InputManager>.instance.SelectBuilding(this);
		DisposableSingleton<Director>.instance.LookAtPosition(this.transform.position, true, true);
		DisposableSingleton<BuildableSpotDisplayFactory>.instance.CreateBuildableSpotDisplay(occupiedSpot);

		if (showRangeOnTap) {	
			rangeDetector.ShowRangeIndicator(detectionRange, Color.red);
		}

		if (!TutorialState.IsDone && TutorialState.currentStep == TutorialState.Step.MissionA_SelectRangeTower1) {
			TutorialState.Advance();
		}
	}

	public override void OnUnTap() {
		Log.Debug("TowerEntity.OnUnTap()");
		if((DisposableSingleton<InputManager>.instance.selectedBuilding as TowerEntity) == this) {
			DisposableSingleton<InputManager>.instance.selectedBuilding = null;
		}

		DisposableSingleton<BuildableSpotDisplayFactory>.instance.RemoveActualBuildableSpotDisplay();
		rangeDetector.DestroyRangeIndicator();

		occupiedSpot.HideRangeIndicator();
	}

	public override bool IsAvailableToInteract() {
		return true;
	}

	public override bool IsInInteractRange(CharacterEntity targetCharacter) {
		if(attackType == AttackType.MELEE) {
			return base.IsInInteractRange(targetCharacter);
		}
		else {
			float deltaTime =  1.1f*(targetCharacter.transform.position - this.transform.position).magnitude/towerDM.bulletSpeed;
			float sqrMagnitude = (targetCharacter.GetEstimatedPosition3D(deltaTime) - this.transform.position).sqrMagnitude;
			return sqrMagnitude <= detectionRange * detectionRange;
		}
	}


	public virtual void OnSell() {
        PlayTowerSellSound(towerDM);

	    Log.Warning("Selling Price : " + sellPrice);

        DisposableSingleton<Wallet>.instance.Deposit(sellPrice);
        DisposableSingleton<MiniGameManager>.instance.coinsAddedTowerSell += sellPrice;
        DisposableSingleton<MiniGameManager>.instance.reportGatherer.OnSellTower(this);

        if (wasPreBuilt == false)
        {
            TowerPlacement towerSale = new TowerPlacement();
            towerSale.towerId = towerDM.id;
#if UNITY_EDITOR
            towerSale.placementTs = TimeUtility.ServerTs;
#else
            towerSale.placementTs = DisposableSingleton<MiniGameManager>.instance.elapsedTime;
#endif
            DisposableSingleton<MiniGameManager>.instance.towerSales.Add(towerSale);
        }
        else
        {
            DisposableSingleton<MiniGameManager>.instance.soldTowerSpotIds.Add(this.occupiedSpot.gameObject.name);
        }

		OnUnTap();

		this.occupiedSpot.isBusy = true;
		GameObject go = this.gameObject;
		BuildableSpot spot = this.occupiedSpot;
        Destroy(this);
        DisposableSingleton<EntityFactory>.instance.CreateHaloEffect(position2D, EntityFactory.EFFECT_TYPE.SELLING, delegate {
			spot.isBusy = false;
			spot.Unoccupy();
			Destroy(go);
		});
	}

    private void  PlayTowerUpgradeSound(TowerDM towerDm)
    {
        if(string.IsNullOrEmpty(towerDm.upgradeSfxGeneralSoundId) == false)
        {
            GeneralSoundDM towerUpgradeSoundDM = ClientDataModel.current.generalSoundsDM.TryGetValue(towerDm.upgradeSfxGeneralSoundId);
            if (towerUpgradeSoundDM != null)
            {
                Singleton<AudioFactory>.instance.LoadAndPLayAudio(new SoundAssetDM{
                    soundAssetName = towerUpgradeSoundDM.assetName,
                    soundAssetBundleId = towerUpgradeSoundDM.bundleId
                });
            }
            else
            { 
                Singleton<AudioManager>.instance.PlaySfx(DisposableSingleton<InputManager>.instance.defaultTowerUpgradeSound);
            }
        }
        else
        {
            
            Singleton<AudioManager>.instance.PlaySfx(DisposableSingleton<InputManager>.instance.defaultTowerUpgradeSound);
        }
    }

    private void PlayTowerSellSound(TowerDM towerDm)
    {
        if (string.IsNullOrEmpty(towerDm.sellSfxGeneralSoundId) == false)
        {
            GeneralSoundDM towerSellSoundDM = ClientDataModel.current.generalSoundsDM.TryGetValue(towerDm.sellSfxGeneralSoundId);
            if (towerSellSoundDM != null)
            {
                Singleton<AudioFactory>.instance.LoadAndPLayAudio(new SoundAssetDM
                {
                    soundAssetName = towerSellSoundDM.assetName,
                    soundAssetBundleId = towerSellSoundDM.bundleId
                });
            }
            else
            {
                Singleton<AudioManager>.instance.PlaySfx(DisposableSingleton<InputManager>.instance.defaultTowerSellSound);
            }
        }
        else
        {
            Singleton<AudioManager>.instance.PlaySfx(DisposableSingleton<InputManager>.instance.defaultTowerSellSound);
        }
    }

	protected virtual void ChangeDecoration() {
		//changing decoration of a turret
		if(DisposableSingleton<MiniGameManager>.instance.IsPlayingEventOfType(SWTDEventType.ARENA) == true)   return;


		if((assetController as Turret3DAssetController) != null) {
			Turret3DAssetController controller = (Turret3DAssetController)assetController;
			if(controller.decorationProxy != null && controller.decorationProxy.Prefab == null) {
				AssetBundleInfo assetInfo = DisposableSingleton<MiniGameManager>.instance.GetTowerDecorationAssetBundleinfo();
				StartCoroutine(controller.decorationProxy.ChangeAssetCoroutine(
					assetInfo.assetName,
                    assetInfo.bundleId
				));
			}
		}
	}


    public virtual void UpdateTowerLevel(int towerLevel) {
		if(towerLevel <= towerInstance.level) return;

        PlayTowerLevelUpgradeEffect();
		towerInstance.level = towerLevel;
        _attackDamage = UserProfile.CalculateCachedAttack(this.towerInstance.level, this.towerDM);
    }

	private void PlayTowerLevelUpgradeEffect() {
		PlayTowerUpgradeSound(towerDM);

		this.occupiedSpot.isBusy = true;
		DisposableSingleton<EntityFactory>.instance.CreateHaloEffect(position2D, EntityFactory.EFFECT_TYPE.UPGRADING, delegate {
			this.occupiedSpot.isBusy = false;
		});
	}

    public override void UpdateDetectionRange()
    {
        rangeDetector.Configure(detectionRange, false, false);
    }
}
