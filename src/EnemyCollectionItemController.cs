/*
 * Shows one list row with several enemy slots, keeping each slot's enemy in a parallel array. It
 * loads slot portraits through PrefabProxy and forwards slot clicks to onClickAction. Awake sizes
 * the array, so it must run before Configure.
 */
using UnityEngine;
using System;
using System.Collections;

public class EnemyCollectionItemController : MonoBehaviour
{
    [Serializable]
    public struct ItemData
    {
        public GameObject root;
        public PrefabProxy enemyProxy;
        public UILabel nameLabel;
        public UILabel typeLabel;
        public GameObject selectedSprite;
    }

    public ItemData[] items;

    private EnemyDM[] enemies;

    public Action<EnemyDM> onClickAction;

	void Awake()
	{
		enemies = new EnemyDM[items.Length];
	}

    public void Configure(int instanceId, EnemyDM enemy, bool selected)
    {
		// Slot indexes beyond the configured items are ignored.
		if (instanceId < items.Length)
        {
			enemies[instanceId] = enemy;
			Configure(items[instanceId], enemy, selected);
        }
    }

    public void Configure(ItemData item, EnemyDM enemy, bool selected)
    {
		// Stops any portrait load still running on this slot's proxy, so an earlier enemy's
		// portrait does not keep loading after reconfiguration.
		item.enemyProxy.StopAllCoroutines();
        if (enemy == null)
        {
            item.root.SetActive(false);
        }
        else
        {
            item.root.SetActive(true);
            item.nameLabel.text = enemy.name;
            item.typeLabel.text = Singleton<AppLocalization>.instance.Get("" + enemy.forceSide);
            item.selectedSprite.SetActive(selected);

			item.enemyProxy.StartCoroutine(DownloadEnemyCoroutine(item, enemy));
        }
    }

	private IEnumerator DownloadEnemyCoroutine(ItemData item, EnemyDM enemy)
	{
		yield return item.enemyProxy.StartCoroutine(item.enemyProxy.ChangeAssetCoroutine(enemy.portraitAssetName, enemy.metaGameBundleId, gameObject.layer));
		if (item.enemyProxy.Prefab == null) {
			yield break;
		}
		// The loaded portrait is moved onto this row's layer.
		item.enemyProxy.Prefab.SetLayerOnAllRecursive(gameObject.layer);
	}

    public void OnFirstEnemyClick()
    {
        OnEnemyClick(0);
    }

    public void OnSecondEnemyClick()
    {
        OnEnemyClick(1);
    }

    private void OnEnemyClick(int index)
    {
		// An empty slot passes null, which the collection screen treats as clearing the selection.
		EnemyDM enemy = index >= enemies.Length ? null : enemies[index];

        if (onClickAction != null)
        {
            onClickAction(enemy);
        }
    }

    public void SelectEnemy(EnemyDM enemy)
    {
		for(int i=0;i<items.Length && i < enemies.Length;i++)
		{
			// An empty slot is never highlighted, even when the selection is null.
			items[i].selectedSprite.SetActive(enemies[i] != null && enemies[i] == enemy);
		}
    }
}
