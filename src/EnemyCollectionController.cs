/*
 * Builds the enemy collection screen once online. The list holds collected enemies from the other
 * side that are visible in the collection. The counter compares that list with all other-side
 * enemies whose ids lack "TUTORIAL". Enemies fill a scrollable list two per row. A click reaches
 * OnEnemyClicked through each row's onClickAction, which fills the detail labels, restarts the 3D
 * preview and refreshes the highlight on every existing row.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


public class EnemyCollectionController : SceneController
{
	public ScrollableList 	table;

	public GameObject 		emptyLabel;
	public GameObject 		detailContainer;

    public UILabel          enemyNameLabel;
    public UILabel          enemyDescriptionLabel;
    public UILabel          enemyFactionLabel;
    public UILabel          enemyDamageLabel;
    public UILabel          enemyStat2Label;
    public UILabel          enemyStat3Label;
    public UILabel          enemyFirstAppearance;
    public UILabel          enemyCounter;
    public UISprite			upArrowSprite;
    public UISprite			downArrowSprite;

	public CharacterPreviewer characterPreviewer;

	List<EnemyDM> 			enemyList;
	EnemyDM 				currentEnemy;
	Coroutine 				changeAssetRoutine;

	IEnumerator Start() 
	{
		yield return StartCoroutine(InitializationManager.instance.WaitForOnline());

		ForceSide userForceSide = UserProfileManager.instance.userProfile.currentSide;

		enemyList = new List<EnemyDM>();
		foreach (var enemyId in UserProfileManager.instance.userProfile.enemiesCollection) {
			var enemyDM = ClientDataModel.current.enemiesDM[enemyId];
			// Skips enemies of the user's own side and hidden ones; an id missing from enemiesDM
			// throws KeyNotFoundException.
			if(enemyDM.forceSide == userForceSide || !enemyDM.isVisibleInCollection)
			{
				continue;
			}
			enemyList.Add(enemyDM);
		}

		// This total includes enemies hidden from the collection.
		int totalEnemyCount = ClientDataModel.current.enemiesDM.Values
			.Where(item => item.id.IndexOf("TUTORIAL") == -1 && item.forceSide != userForceSide)
			.ToList().Count;

		enemyCounter.SetLocalizationParameters(enemyList.Count, totalEnemyCount);

		emptyLabel.SetActive(enemyList.Count == 0);

		characterPreviewer.SetCharacterCameraRect();

		ConfigureTable();
		// With no enemies, null is selected, which hides the detail panel.
		OnEnemyClicked(enemyList.Count != 0 ? enemyList[0] : null);
	}

	void Update()
	{
		if(table != null)
		{
			// Each arrow shows only while there is more list to scroll toward it.
			upArrowSprite.gameObject.SetActive(!table.IsOnBeginningPosition());
			downArrowSprite.gameObject.SetActive(!table.IsOnEndPosition());
		}
		else
		{
			upArrowSprite.gameObject.SetActive(false);
			downArrowSprite.gameObject.SetActive(false);
		}
	}

	private void ConfigureTable()
	{
		table.SetConfigureInstanceDelegate(ConfigureInstance);
		// Rows are n/2 rounded up: 5 enemies give 2 + 1 = 3 rows, with the last row's second slot
		// empty.
		table.ReloadData(enemyList.Count / 2 + enemyList.Count % 2);
		table.GotoTop();
	}

	private void ConfigureInstance(Transform t, int pos)
	{
		EnemyCollectionItemController controller = t.GetComponent<EnemyCollectionItemController>();

		int enemyCount = enemyList.Count;
		// Row pos shows enemies 2*pos and 2*pos+1; slots past the end get null and are hidden.
		EnemyDM item0 = 2 * pos     >= enemyCount ? null : enemyList[2 * pos];
		EnemyDM item1 = 2 * pos + 1 >= enemyCount ? null : enemyList[2 * pos + 1];

		controller.Configure(0, item0, item0 == currentEnemy);
		controller.Configure(1, item1, item1 == currentEnemy);
		controller.onClickAction = OnEnemyClicked;
	}

	private void OnEnemyClicked(EnemyDM enemy)
	{
		currentEnemy = enemy;

		// Stops the previous enemy's ChangeAsset before starting one for the new selection.
		if (changeAssetRoutine != null)
		{
			StopCoroutine(changeAssetRoutine);
			changeAssetRoutine = null;
		}
		if (enemy == null)
		{
			detailContainer.SetActive(false);
		}
		else
		{
			detailContainer.SetActive(true);
			enemyNameLabel.text = enemy.name;
			enemyDescriptionLabel.text = enemy.description;
			// The faction label uses the side's enum name as its localization key.
			enemyFactionLabel.text = Singleton<AppLocalization>.instance.Get("" + enemy.forceSide);
			enemyDamageLabel.text = enemy.minDamage + " - " + enemy.maxDamage;
			enemyStat2Label.text = Mathf.RoundToInt(enemy.movementSpeed).ToString();
			// Armor is a fraction shown as a percent with up to two decimals: 0.255 becomes
			// "25.5%".
			enemyStat3Label.text = (100.0f * enemy.armor).ToString("0.##") + "%";
			enemyFirstAppearance.SetLocalizationParameters(enemy.firstAppearance);
			changeAssetRoutine = StartCoroutine(characterPreviewer.ChangeAsset(enemy));
		}

		// Rows configured later pick up the selection through the currentEnemy comparison in
		// ConfigureInstance.
		var instances = table.GetListItemInstances();
		foreach(var item in instances)
		{
			EnemyCollectionItemController controller = item.GetComponent<EnemyCollectionItemController>();
			controller.SelectEnemy(enemy);
		}
	}
}
