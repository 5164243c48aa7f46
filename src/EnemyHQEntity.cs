/*
 * An enemy headquarters building that is a character entity with no movement, attack, armor or
 * regeneration; its asset, bundle, health and detection range are read from the
 * HeadQuartersEntityDM assigned in ConfigureCoroutine, so that coroutine must run before those
 * properties are used. Incoming damage is dropped while the mission still has undestroyed debris
 * and whenever a tower deals it. When its shield is weakened with no debris left, it switches the
 * map's pathfinding to another navmesh instance.
 */
using System.Collections;
using System.Collections.Generic;
using PigeonCoopToolkit.Navmesh2D;
using UnityEngine;

public class EnemyHQEntity : CharacterEntity, IBuilding {
	public HeadQuartersEntityDM headQuartersDM;

	protected override string assetName {
		get { return headQuartersDM.assetName; }
	}

	protected override int bundleId {
		get {
			return headQuartersDM.bundleId;
		}
	}

	public override AttackType attackType { get{ return AttackType.NONE; } }
	protected override AttackType specialAttackType { get{ return AttackType.NONE; } }

	protected override float normalAttackBulletSpeed { get{ return 0; } }

	public override bool NormalAttackIgnoresDodge { get{ return false; } }
	public override bool NormalAttackIgnoresArmor { get{ return false; } }
	public override bool NormalAttackIgnoresShield { get{ return false; } }

	public override AttackSoundDM onStartNormalAttackSoundDM { get{ return null; } }
	public override AttackSoundDM onStartSpecialAttackSoundDM { get{ return null; } }
	public override AttackSoundDM onFireNormalAttackSoundDM { get{ return null; } }
	public override AttackSoundDM onFireSpecialAttackSoundDM { get{ return null; } }
	public override AttackSoundDM onHitNormalAttackSoundDM { get{ return null; } }

	protected override float specialAttackBulletSpeed { get{ return 0; } }
	public override IInteracterDM interacterDM { get{ return null; } }

	/// <summary>
	/// The base range plus the bonus is clamped at zero before scaling, e.g. 5 + (-7) gives 0
	/// whatever the factor, while 5 + 1 with factor 1.5 gives 9.
	/// </summary>
	public override float detectionRange { get{ return Mathf.Max(headQuartersDM.detectionRange + attackRangePlusQuantity, 0) * attackRangeFactor; } }
	public override float movementSpeed { get{ return 0; } }
	public override float attackSpeed { get{ return 0; } }
	public override float hpRegenerationRate { get{ return 0; } }
	public override float armor { get{ return 0; } }
	public override int shield { get{ return 0; } }
	public override float dodge { get{ return 0; } }
	public override float criticalChance { get{ return 0; } }
	public override float criticalDamage { get{ return 0; } }

	public override bool useAutoAttack { get{ return false; } }
	public override int attackDamage { get{ return 0; } }
	public override int maxHp { get{ return headQuartersDM.maxBaseHP; } }

	private BuildableSpot _occupiedSpot;
	public BuildableSpot occupiedSpot {
		get { return _occupiedSpot; }
	}

	public bool hasForceField {
		get
		{
			// True while any debris remains, e.g. 4 initial and 3 destroyed leaves 1, so the field
			// is up; at 4 destroyed it drops.
			return MissionController.instance.initialDebrisQuantity - MissionController.instance.debrisDestroyedQuantity > 0;
		}
	}

	private List<SkillDM> _allSkillsDM;
	public override List<SkillDM> allSkillsDM {
		get {
			// Without an active skill the result is null, not an empty list.
			if(activeSkill == null) return null;
			
			// A new list is built on every read and holds only the active skill's datamodel.
			_allSkillsDM = new List<SkillDM>();
			_allSkillsDM.Add(activeSkill.datamodel);
			
			return _allSkillsDM;
		}
	}

	public IEnumerator ConfigureCoroutine(HeadQuartersEntityDM _headQuartersDM) {
		isBusy = true;
		headQuartersDM = _headQuartersDM;
		// The team is set before InitCoroutine because ConfigureMainCollider picks the hitbox
		// layer from it.
		team = TEAM.ENEMY;
		yield return StartCoroutine(InitCoroutine());
		isBusy = false;
	}

	public override void ApplyDamageFromInteracterEntity(AttackParams attackParams) {
		if(hasForceField) return;
		// Any executioner that is a TowerEntity deals no damage to the HQ.
		if(attackParams.executioner as TowerEntity != null) return;
		base.ApplyDamageFromInteracterEntity(attackParams);
	}

	public void OnShieldWeakened() {
		// While debris remains, the shield only plays the damaged animation and the navmesh stays
		// as it is.
		if(hasForceField) {
			PlayAnimation(BaseAssetController.AnimationId.onDamaged);
			return;
		}

		PlayAnimation(BaseAssetController.AnimationId.shieldDisabled);
		
		MapObject mapObject = MissionController.instance.map;
		NavMesh2DBehaviour mapNavMeshInstance = null;
		
		// Takes the first instance in list order that is not the current one; with more than two
		// instances, later ones are never chosen.
		foreach(NavMesh2DBehaviour instance in mapObject.navMeshInstances) {
			if(mapObject.currentNavMeshInstance == instance) continue;
			mapNavMeshInstance = instance;
			Log.Debug("name: "+mapNavMeshInstance.gameObject.name);
			NavMesh2D.SetNewNavMeshInstance(mapNavMeshInstance);
			break;
		}
		
		// With no other instance, the current navmesh remains active and only an error is logged.
		if(mapNavMeshInstance == null) {
			Log.Error("HQ shield destroyed: couldn't find a replacement navmesh!");
		}
	}
	
	/// HQ doesn't have range detector UI element >_<
	protected override void ConfigureRangeDetector() {}
	
	/// HQ doesn't have range detector UI element >_<
	public override void UpdateDetectionRange() {}

	public void OccupySpot(BuildableSpot spot) {
		// A second call is rejected, so the first spot stays occupied.
		if(_occupiedSpot != null) {
			Log.Error("OccupySpot...hq is already occuping a spot.");
			return;
		}

		this._occupiedSpot = spot;
		spot.Occupy(this);
	}
}
