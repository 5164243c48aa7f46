using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A hero's theater: a small staged fight shown in menus. The hero, who cannot be hurt, stands at
/// its spot while dummy enemies walk in from the spawn points; each one killed is replaced by the
/// next of the list. The theater's camera draws it into the screen rectangle between two UI
/// corners, where it takes the place of the hero's still picture.
/// </summary>
public class TheaterController : MonoBehaviour
{
	[Serializable]
	public class DummyEnemyDef
	{
		public string enemyDmId;
		/// <summary>
		/// Hits the enemy takes before it dies; each hit removes one.
		/// </summary>
		public int hp;
	}

	public Camera theaterCamera;
	public Transform heroSpawnPoint;
	public Transform[] enemySpawnPoints;
	public List<DummyEnemyDef> dummyEnemies = new List<DummyEnemyDef>();

	private GameObject heroCharacterContainer;
	private DummyHeroEntity hero;
	private int nextEnemy;

	public IEnumerator InitializationCoroutine(HeroDM heroDM, Camera uiCamera, Transform corner1, Transform corner2, GameObject heroCharacterContainer)
	{
		this.heroCharacterContainer = heroCharacterContainer;
		FitCameraBetween(uiCamera, corner1, corner2);

		HeroInstance heroInstance = new HeroInstance
		{
			id = heroDM.id,
			heroId = heroDM.id,
			heroDM = heroDM,
			hp = heroDM.maxBaseHP,
			attack = heroDM.maxDamage,
			relics = new RelicEquipSlot[0]
		};
		DisposableSingleton<EntityFactory>.instance.CreateDummyHero(heroInstance, heroSpawnPoint.position.GetPosition2D(), delegate(DummyHeroEntity dummyHero)
		{
			hero = dummyHero;
		});
		while (hero == null)
		{
			yield return null;
		}
		hero.SetMovementSpeed(heroDM.movementSpeed);

		for (int i = 0; i < enemySpawnPoints.Length; i++)
		{
			SpawnEnemy(enemySpawnPoints[i]);
		}
	}

	public void Show()
	{
		gameObject.SetActive(true);
		heroCharacterContainer.SetActive(false);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
		heroCharacterContainer.SetActive(true);
	}

	/// <summary>
	/// The next enemy of the list walks from the spawn point towards the hero; when it dies
	/// another takes its place.
	/// </summary>
	private void SpawnEnemy(Transform spawnPoint)
	{
		DummyEnemyDef def = dummyEnemies[nextEnemy];
		nextEnemy = (nextEnemy + 1) % dummyEnemies.Count;

		EnemyDM enemyDM = ClientDataModel.current.enemiesDM[def.enemyDmId];
		DisposableSingleton<EntityFactory>.instance.CreateDummyEnemy(enemyDM, def, delegate(DummyEnemyEntity enemy)
		{
			enemy.position2D = spawnPoint.position.GetPosition2D();
			enemy.SetMovementSpeed(enemyDM.movementSpeed);
			enemy.SetTargetPos(hero.position2D);
			enemy.onDeath += delegate(InteracterEntity dead)
			{
				SpawnEnemy(spawnPoint);
			};
		});
	}

	/// <summary>
	/// Points the theater camera's viewport at the screen area the two corners span in the UI.
	/// </summary>
	private void FitCameraBetween(Camera uiCamera, Transform corner1, Transform corner2)
	{
		Vector3 a = uiCamera.WorldToViewportPoint(corner1.position);
		Vector3 b = uiCamera.WorldToViewportPoint(corner2.position);
		float xMin = Mathf.Min(a.x, b.x);
		float yMin = Mathf.Min(a.y, b.y);
		theaterCamera.rect = new Rect(xMin, yMin, Mathf.Max(a.x, b.x) - xMin, Mathf.Max(a.y, b.y) - yMin);
	}
}
