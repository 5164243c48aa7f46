/*
 * Waits a real-time delay, raises OnLocationReached for a point, then reports each enemy found in
 * a circle around it through OnEnemyHit. Callers subscribe to the events and then call
 * CheckHitEnemies, which runs the check as a coroutine on this component. Hit enemy names are kept
 * for the component's whole life, so without allowDuplicates an enemy is reported at most once
 * across all checks. effectData supplies the id handed to listeners.
 */
using System;
using UnityEngine;
using Holoville.HOTween;
using System.Collections;
using System.Collections.Generic;
using ExtensionsUtils;

public class EnemyHitComponent : MonoBehaviour
{
	[NonSerialized]
	public EffectDM effectData;
	[NonSerialized]
	public SkillDM skillData;
	public Entity entity;

	public delegate void EnemyHitedEventHandler(CharacterEntity enemy, string effectId);
	public delegate void LocationReachedEventHandler(Vector3 location);

	private EnemyHitedEventHandler onEnemyHit;
	private LocationReachedEventHandler onLocationReached;

	/// <summary>
	/// Names of every enemy reported so far. It is never cleared, so it keeps growing and affects
	/// every later check that disallows duplicates.
	/// </summary>
	List<string> lstEnemyList = new List<string>();

	public event EnemyHitedEventHandler OnEnemyHit {
		add { 
			onEnemyHit += value;
		}
		remove { 
			onEnemyHit -= value;
		}
	}

	public event LocationReachedEventHandler OnLocationReached {
		add { 
			onLocationReached += value;
		}
		remove { 
			onLocationReached -= value;
		}
	}

	public void CheckHitEnemies(Vector3 position, float range, float delay, bool allowDuplicates = false) {
		StartCoroutine(CheckHitEnemiesCoroutine(position, range, delay, allowDuplicates));
	}

	/// <summary>
	/// Loads the area visualizer prefab as a child of this object. When secondsToShow is positive
	/// it reuses or adds an AutoDestroy set to that time; with zero or less, no self-destruct time
	/// is set.
	/// </summary>
	public void ShowTimedScopeVisualizer (Vector3 position, float range, float secondsToShow) {
		Transform parent = transform;
		AssetFactory assetFactory = Singleton<AssetFactory>.instance;

		AssetFactory.AssetFactoryParams instanceConfig = new AssetFactory.AssetFactoryParams
		{
			assetName = "EffectPrefabs/ScopeVisualizers/AreaScopeVisualizer.prefab",
			bundleId = -1,
			parent = parent
		};

		assetFactory.LoadAsset(instanceConfig,
			delegate(PrefabProxy prefabProxy)
			{
				AreaScopeVisualizer areaScopeVisualizer = prefabProxy.Prefab.GetComponent<AreaScopeVisualizer>();
				if (secondsToShow > 0f)
				{
					AutoDestroy autoDestroy = prefabProxy.gameObject.GetComponent<AutoDestroy>();
					if (autoDestroy == null)
					{
						autoDestroy = prefabProxy.gameObject.AddComponent<AutoDestroy>();
					}
					autoDestroy.timeForSelfDestructSeconds = secondsToShow;
				}

				prefabProxy.transform.position = VectorUtils.GetEntityPosition3D(position);

				areaScopeVisualizer.Setup(range);
				areaScopeVisualizer.Show();

			}
		);
	}

	IEnumerator CheckHitEnemiesCoroutine(Vector3 position, float range, float delay, bool allowDuplicates)
	{
		// The wait runs on the mini-game's real-time clock, so with a positive delay the hit lands
		// that many seconds after the call rather than at once.
		yield return StartCoroutine(Singleton<MiniGameRealTime>.instance.Wait(delay));

		if (DebugController.areMiniGameAreaAttackHelpersActive)
		{
			ShowTimedScopeVisualizer (position.GetPosition2D(), range, 2f);
		}

		if (onLocationReached != null) {
			onLocationReached.Invoke(position);
		} else {
			Log.Warning(this, "There is no event listener for EnemyHitComponent.OnLocationReached");
		}

		// Listeners get a fixed placeholder id when no effect data is set.
		String effectId = effectData == null ? "unknown effect id" : effectData.id;

		List<Entity> enemiesInRange = AreaUtils.GetEntitiesInCircle(position, range);

		//Si alguno de los items por algun motivo quedó como null, evitamos el crasheo 
		int count = 0;
		int max = enemiesInRange.Count;
		while (count < max) { 
			EnemyEntity enemy = enemiesInRange [count] as EnemyEntity;
			if (enemy != null) {
				// Enemies are matched by GameObject name, so two enemies sharing a name count as
				// one. The name is recorded even when no listener handles the hit.
				if (allowDuplicates || lstEnemyList.IndexOf (enemy.name) == -1) {
					if (onEnemyHit != null) {
						onEnemyHit.Invoke (enemy, effectId);
						Log.Debug(enemy, "EnemyHit!: {0}", enemy.name);
					} else {
						Log.Warning("There is no event listener for EnemyHitComponent.OnEnemyHit");
					}
					lstEnemyList.Add (enemy.name);
				}
			}
			count ++;
		}
	} 
}
