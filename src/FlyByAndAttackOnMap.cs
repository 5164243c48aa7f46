/*
 * Flies an object across the map past a target and fires bullets at points near it, each bullet
 * landing one area hit through the required EnemyHitComponent. On enable, StartExecution waits for
 * the hit component's entity and reads effect and skill data to size the attack. It then samples
 * candidate points, trims them to bulletsToFire from both ends of their distance order, and sorts
 * them from the entry side. Subclasses move the object in MoveObjectAndSpawnParticles and start
 * StartFiringSequence. While shots are in flight, the effect's first amount holds the per-bullet
 * share and is scaled back afterwards.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween;
using ExtensionsUtils;
using System;

[RequireComponent(typeof(EnemyHitComponent))]
public class FlyByAndAttackOnMap : MonoBehaviour {
	public enum MoveOrientation {
		LeftToRight =  0,
		RightToLeft = 1
	}
	[Tooltip("Stars at initialization?")]
	public bool autoStart = true;
	[Tooltip("GameObject to move over map")]
	public GameObject objectToMove;
	[Tooltip("Position offset from \"Object To Move\" perspective")]
	public Vector3 objectToMovePosOffSet;

	[Tooltip("GameObject to spawn as a bullet")]
	public GameObject bulletToSpawn;

	[Tooltip("Where to spawn bullets from")]
	public Transform[] bulletSpawnPoints;

	[Tooltip("Use game auto depth, or prefab depth for object and bullets?")]
	bool useAutoDepth = true; 
	[Tooltip("Move Orientation. Should it use 3D or 2D LookUp")]
	public bool use2DLookUp = false; 


	[Tooltip("X OffSet to move \"Object To Move\" from start position")]
	public int xOffSetForObjectToMoveStartPosition = 150;
	[Tooltip("How close \"Object To Move\" must be to start firing")]
	public int xOffSetToStartFiring = 350;
	[Tooltip("Time to travel over map")]
	public float timeToTravelOverMap = 8f;
	[Tooltip("From where the \"Object To Move\" must come from?")]
	public MoveOrientation moveOrientation = MoveOrientation.RightToLeft;

	[Range(1, 50)]
	[Tooltip("Amount of bullets to fire while flying over center position")]
	public int bulletsToFire = 10;
	[Tooltip("Bullet velocity")]
	public float bulletVelocity = 1f;
	[Tooltip("Max radius from center position to look up for targets")]
	public int radiusToChooseTargets = 100;
	[Tooltip("Where to center the attack")]
	public Transform centerPositionToLookUpForTargets;
	[Tooltip("Use Bullets to Fire from this instance? or from datamodel effect ammount[2]?")]
	public bool useBulletsToFireFromThisInstance = false;
	[Tooltip("Time (in seconds) between shots while flying")]
	public float bulletFireRate = 0.2f;

	[Tooltip("Explotion Prefab")]
	public List<GameObject> explotionPrefabs;

	protected EnemyHitComponent enemyHitComponent;
	protected Vector3 centerPosition2DToLookUpForTargets;
	/// <summary>
	/// Fixed map size in units. It sets the flight endpoints, the side test and the fire-rate
	/// timing.
	/// </summary>
	protected int mapWidth = 1024;
	protected int mapHeight = 768;
	protected Vector3 firingStartPosition;
	protected Vector3 objectToMoveStartPosition;
	protected Vector3 objectToMoveEndPosition;
	List<UniSplineComponent> mapSplines;

	[Tooltip("Bullet impect radius")]
	public float bulletImpactRadius;
	[Tooltip("Distance between points: {Radius To Choose Targets * 2 / Bullets To Fire}")]
	[SerializeField]
	float distanceBetweenPoints;
	protected virtual void Awake() {
		enemyHitComponent = gameObject.GetComponent<EnemyHitComponent>();
	}

	/// <summary>
	/// Runs once per execution, after the entity exists. It rewrites the attack center,
	/// bulletsToFire, the radius, the firing offset and the fire rate, and it divides the effect's
	/// first amount in place.
	/// </summary>
	void SetPreferences() {
		if (enemyHitComponent.entity != null) {
			centerPositionToLookUpForTargets = enemyHitComponent.entity.transform;
		}
		if (enemyHitComponent.effectData != null) {
			EffectDM effect = enemyHitComponent.effectData;

			if (effect != null && effect.amountList != null && effect.amountList.Count > 0) {
				// Unless this instance's count is forced, the second amount sets the bullet count;
				// for example, 10.0 gives 10 bullets.
				if (!useBulletsToFireFromThisInstance && effect.amountIds.Length > 1) {
					bulletsToFire  = (int)effect.amountList[1].value;
				}
				if (bulletsToFire > 0 && effect.effectType == EffectType.TRIGGERED_TYPE_ATTACK) {
					// Splits the damage across the bullets. For example, 500 over 10 bullets gives
					// 50 per shot, and StartFiringSequence multiplies it back after the last hit.
					effect.amountList[0].value = effect.amountList[0].value / bulletsToFire;
				}
			}
		}
		if (enemyHitComponent.skillData != null) { 
			SkillDM skill = enemyHitComponent.skillData;

			if (skill.scope != null) {
				// Clamp can only raise these values: the skill radius is used only when it exceeds
				// the inspector radius. Firing then starts at least twice that radius away from
				// the target.
				radiusToChooseTargets = Mathf.Clamp((int)skill.scope.radius, radiusToChooseTargets, int.MaxValue);
				int curVal = xOffSetToStartFiring;
				xOffSetToStartFiring = Mathf.Clamp (radiusToChooseTargets * 2, curVal, int.MaxValue);
				bulletImpactRadius = skill.scope.distanceLimit;
			}
		}
		// With the defaults, 1024 / 8 = 128 units per second. A radius of 100 gives 200 / 128 ≈
		// 1.56 s over the area, so 10 bullets fire about every 0.156 s.
		float diagonalSpeed = (float)mapWidth / timeToTravelOverMap;
		float timeOverArea = (radiusToChooseTargets * 2f) / diagonalSpeed;
		bulletFireRate = timeOverArea / bulletsToFire;
		var recycleData = GetComponent<AutoDestroy>();
		if (recycleData == null) {
			recycleData = gameObject.AddComponent<AutoDestroy> ();
		}
		// The whole object self-destructs after one map crossing.
		recycleData.timeForSelfDestructSeconds = timeToTravelOverMap;
	}

	void OnEnable () {
		if (!autoStart) {
			return;
		} 
		// Restarting on every enable drops any run already in progress.
		StopAllCoroutines ();
		StartCoroutine (StartExecution ());
	}

	IEnumerator StartExecution()
	{
		// SetPreferences takes the attack center from the entity, so setup cannot begin before the
		// entity is set.
		while (enemyHitComponent.entity == null) {
			yield return null;
		}
		SetPreferences ();

		// Splines under the scene object named PathList are required even in arena mode, which
		// ignores them; with none, the run stops without firing.
		GameObject pathGameObject = GameObject.Find("PathList");
		mapSplines = new List<UniSplineComponent> (pathGameObject.GetComponentsInChildren<UniSplineComponent> ());

		if (mapSplines.Count == 0) {
			Log.Warning ("Spline not found");
			yield break;
		}

		distanceBetweenPoints = radiusToChooseTargets * 2f / bulletsToFire;

		centerPosition2DToLookUpForTargets = centerPositionToLookUpForTargets.position.GetPosition2D ();

		List<Vector3> allPositions = GetPositionsToSpawnParticles (mapSplines);
		List<Vector3> positionsInRange = AreaUtils.GetPositionsInCircle (allPositions, centerPositionToLookUpForTargets.position, radiusToChooseTargets, true);
		positionsInRange.Sort (SortVector3ByDistanceFromCenterAscending);
		// Trimming alternates between the farthest and the nearest point, so the kept points are a
		// middle band of distances. For example, 14 sorted points and 10 bullets drop indices 13,
		// 0, 12 and 1, leaving indices 2 to 11.
		while (positionsInRange.Count > bulletsToFire) {
			positionsInRange.RemoveAt (positionsInRange.Count - 1);
			if (positionsInRange.Count > bulletsToFire) {
				positionsInRange.RemoveAt (0);
			}
		}

		// Must come before the next sort, whose comparer reads the start position set here.
		SetObjectToMoveStartPosition ();

		// Reordered so the shots sweep outward from the side the object enters.
		positionsInRange.Sort (SortVector3ByDistanceFromEntryPointAscending);

		StartCoroutine (MoveObjectAndSpawnParticles (positionsInRange));
	}

	/// <summary>
	/// Orders points by squared distance to the stored 2D center, truncated to int, so nearly equal
	/// distances tie.
	/// </summary>
	int SortVector3ByDistanceFromCenterAscending (Vector3 a, Vector3 b) {
		int distanceA = (int)(a - centerPosition2DToLookUpForTargets).sqrMagnitude;
		int distanceB = (int)(b - centerPosition2DToLookUpForTargets).sqrMagnitude;
		return distanceA - distanceB;
	}

	int SortVector3DByDistanceFromCenterDescending (Vector3 a, Vector3 b) {
		return SortVector3ByDistanceFromCenterAscending(a, b) * -1;
	}

	/// <summary>
	/// The object enters from the side opposite the target. A target at x &gt; 512 makes it fly
	/// right to left. Start and end sit xOffSetForObjectToMoveStartPosition beyond the map edges at
	/// the target's height. Firing starts xOffSetToStartFiring before the target on the entry side.
	/// </summary>
	protected virtual void SetObjectToMoveStartPosition() {
		// The inspector value of moveOrientation is overwritten here on every run.
		if (centerPositionToLookUpForTargets.position.x > mapWidth / 2) {
			moveOrientation = MoveOrientation.RightToLeft;
		} else {
			moveOrientation = MoveOrientation.LeftToRight;
		}
		switch (moveOrientation) {
		case MoveOrientation.RightToLeft:
			objectToMoveStartPosition = new Vector3(mapWidth + xOffSetForObjectToMoveStartPosition, centerPosition2DToLookUpForTargets.y);
			objectToMoveEndPosition = new Vector3((0 - xOffSetForObjectToMoveStartPosition), centerPosition2DToLookUpForTargets.y);
			firingStartPosition = centerPositionToLookUpForTargets.position + new Vector3(xOffSetToStartFiring, 0, 0);
			break;
		case MoveOrientation.LeftToRight:
			objectToMoveStartPosition = new Vector3((0 - xOffSetForObjectToMoveStartPosition),  centerPosition2DToLookUpForTargets.y);
			objectToMoveEndPosition = new Vector3(mapWidth + xOffSetForObjectToMoveStartPosition, centerPosition2DToLookUpForTargets.y);
			firingStartPosition = centerPositionToLookUpForTargets.position - new Vector3(xOffSetToStartFiring, 0, 0);
			break;
		default:
			objectToMoveStartPosition = Vector3.zero;
			objectToMoveEndPosition = new Vector3(mapWidth, mapHeight);
			Log.Debug("Using start position 0,0 for FlyByAndAttackOverMap");
			break;
		}
	}

	int SortVector3ByDistanceFromEntryPointAscending (Vector3 a, Vector3 b) {
		int distanceA = (int)(a - objectToMoveStartPosition).sqrMagnitude;
		int distanceB = (int)(b - objectToMoveStartPosition).sqrMagnitude;
		return distanceA - distanceB;
	}

	/// <summary>
	/// Arena events get a row of points around the center; other modes sample points along the
	/// map's path splines.
	/// </summary>
	protected List<Vector3> GetPositionsToSpawnParticles(List<UniSplineComponent> mapSplines) {
		if (DisposableSingleton<MiniGameManager>.instance != null && DisposableSingleton<MiniGameManager>.instance.IsPlayingEventOfType(SWTDEventType.ARENA))
		{
			return GetCenterBasedPositionsToSpawnParticles();
		}
		return GetMapBasedPositionsToSpawnParticles(mapSplines);
	}

	List<Vector3> GetCenterBasedPositionsToSpawnParticles()
	{
		float verticalInterval = 10f;
		List<Vector3> allPositions = new List<Vector3>();
		// Even counts start half a spacing to each side, skipping the center; odd counts include
		// the center. Each step adds one point right and one left, each jittered vertically by up
		// to 10 units. For example, 4 bullets at spacing 50 give x offsets of ±25, ±75, ±125 and
		// ±175.
		if (bulletsToFire % 2 == 0)
		{
			Vector3 point1 = centerPositionToLookUpForTargets.position + (Vector3.left * distanceBetweenPoints / 2f);
			Vector3 point2 = centerPositionToLookUpForTargets.position + (Vector3.right * distanceBetweenPoints / 2f);
			for (int i = 0; i < bulletsToFire; i++)
			{
				allPositions.Add(point2 + Vector3.right * distanceBetweenPoints * i + Vector3.up * UnityEngine.Random.Range(-verticalInterval, verticalInterval));
				allPositions.Add(point1 + Vector3.left * distanceBetweenPoints * i + Vector3.up * UnityEngine.Random.Range(-verticalInterval, verticalInterval));
			}
		} else {
			allPositions.Add(centerPositionToLookUpForTargets.position);
			for (int i = 1; i <= bulletsToFire; i++)
			{
				allPositions.Add(centerPositionToLookUpForTargets.position + Vector3.right * distanceBetweenPoints * i + Vector3.up * UnityEngine.Random.Range(-verticalInterval, verticalInterval));
				allPositions.Add(centerPositionToLookUpForTargets.position + Vector3.left * distanceBetweenPoints * i + Vector3.up * UnityEngine.Random.Range(-verticalInterval, verticalInterval));
			}
		}
		return allPositions;
	}

	List<Vector3> GetMapBasedPositionsToSpawnParticles(List<UniSplineComponent> mapSplines)
	{
		List<Vector3> allPositions = new List<Vector3> ();

		if (mapSplines == null || mapSplines.Count <= 0)
		{
			return allPositions;
		}

		foreach (UniSplineComponent mapSpline in mapSplines) {
			if (mapSpline == null) {
				Log.Warning("there is no map splines to spawn gameobjects ...");
				continue;
			} else {
				var splineIterator = mapSpline.Spline.GetIterator ();
				float offset = 0f;
				// Steps along each spline half a spacing at a time until the iterator reaches the
				// end, so candidates are twice as dense as the bullet spacing.
				while (splineIterator.GetOffsetPercent () < 1f) {
					splineIterator.SetOffset (offset);
					offset += distanceBetweenPoints / 2f;
					Vector3 position = splineIterator.GetPosition();
					if (useAutoDepth) {
						position = position.GetEntityPosition3D();
					}
					allPositions.Add (position);
				}
			}
		}
		return allPositions;
	}

	protected virtual IEnumerator MoveObjectAndSpawnParticles(List<Vector3> positionsToFire) {
		yield break;
	}

	/// <summary>
	/// Shots cycle through the spawn points; with 3 points they use 0, 1, 2, 0 and so on. Each shot
	/// runs as its own coroutine, so bullets overlap, while the loop waits bulletFireRate real-time
	/// seconds between launches.
	/// </summary>
	protected IEnumerator StartFiringSequence(List<Vector3> positionsToFire) {
		Log.Debug("Firing Sequence Starting !!!");
		int weaponCounter = -1;
		List<Coroutine> shots = new List<Coroutine>();
		foreach (Vector3 position in positionsToFire) {
			weaponCounter++;
			if (weaponCounter >= bulletSpawnPoints.Length) {
				weaponCounter = 0;
			}
			shots.Add(StartCoroutine(FireAtTarget(weaponCounter, position.GetEntityPosition3D())));
			yield return StartCoroutine(Singleton<MiniGameRealTime>.instance.Wait(bulletFireRate));
		}
		// Every shot must land before the damage is restored.
		foreach (Coroutine shot in shots) {
			yield return shot;
		}
		// A landed shot checks its hits after a zero wait, so the same wait lets the last hits
		// read the per-shot damage before it is scaled back up.
		yield return StartCoroutine(Singleton<MiniGameRealTime>.instance.Wait(0f));
		// Rescalate bullets to total DMG / Multiple Target Hits
		if (bulletsToFire > 0 && enemyHitComponent.effectData != null && enemyHitComponent.effectData.effectType == EffectType.TRIGGERED_TYPE_ATTACK && enemyHitComponent.effectData.amountList != null && enemyHitComponent.effectData.amountList.Count > 0)
		enemyHitComponent.effectData.amountList [0].value = enemyHitComponent.effectData.amountList [0].value * bulletsToFire;
	}

	/// <summary>
	/// Flies a bullet from the chosen spawn point to the target at bulletVelocity units per second,
	/// advancing the tween each frame with the mini-game clock's delta. It then runs a zero-delay
	/// area check with duplicates allowed, so one enemy can take several shots. Without a bullet
	/// prefab, the hit and the explosion happen at once.
	/// </summary>
	IEnumerator FireAtTarget(int weaponCounter, Vector3 target) {
		if (bulletToSpawn != null) {
			var go = Instantiate(bulletToSpawn) as GameObject;
			go.transform.position = bulletSpawnPoints[weaponCounter].position;
			go.transform.LookAt2D(target);
			go.transform.parent = transform;
			float distance = Vector3.Distance(go.transform.position, target);
			float bulletTime = distance / bulletVelocity;
			var tween = HOTween.To(go.transform, bulletTime, new TweenParms().Prop("position", target).Ease(EaseType.Linear));
			tween.Pause();
			tween.Play();

			while (!tween.isComplete) {
				tween.Update(Singleton<MiniGameRealTime>.instance.deltaTime, true);
				go.transform.LookAt2D(target);
				yield return null;
			}
			Destroy(go, 0.1f);
		}
		if (enemyHitComponent != null) {
			enemyHitComponent.CheckHitEnemies (position: target, range:bulletImpactRadius, delay:0f, allowDuplicates:true);
		}
		if (explotionPrefabs != null && explotionPrefabs.Count > 0) {
			// One explosion prefab is picked at random; the integer Range excludes its upper
			// bound.
			int index = UnityEngine.Random.Range (0, explotionPrefabs.Count);
			var locationReachedPrefab = Instantiate(explotionPrefabs[index]) as GameObject;
			locationReachedPrefab.transform.position = target;
			locationReachedPrefab.transform.parent = transform;
		}
	}
}
