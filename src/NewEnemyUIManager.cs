using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Queues the enemies met for the first time in a battle and shows their info popup one at a
/// time, each once no other popup is open.
/// </summary>
public class NewEnemyUIManager : MonoBehaviour
{
	private Queue<EnemyDM> items = new Queue<EnemyDM>();

	public void EnqueueItem(EnemyDM enemyDM)
	{
		items.Enqueue(enemyDM);
	}

	void Update()
	{
		if (items.Count > 0 && PopupManager.PopupCount == 0)
		{
			UIManager.instance.ShowNewEnemyPopup(items.Dequeue());
		}
	}
}
