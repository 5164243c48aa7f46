/*
 * Row of upgrade marks over a tower. All marks start hidden; ShowUpgrade switches on the first
 * level marks, coloured normalUpgrade while the tower still has upgrades left and fullUpgrade once
 * it has none.
 */
using UnityEngine;

public class TowerUpgradeLvlDisplayItem : CharacterDisplayItem
{
	public UISprite[] 					upgradeMarks;

	public Color 						normalUpgrade;
	public Color 						fullUpgrade;

	void Awake()
	{
		foreach (UISprite upgrade in upgradeMarks)
		{
			upgrade.gameObject.SetActive(false);
		}
	}

	public void ShowUpgrade(int level)
	{
		TowerEntity tower = characterDisplay.target as TowerEntity;

		Color sideColor = (tower.upgrades.Count != 0 ) ? normalUpgrade : fullUpgrade;
		for (int i = 0; i < level; ++i)
		{
			// Levels beyond the number of marks are clipped; for example, level 5 with 3 marks
			// shows all 3.
			if (i >= upgradeMarks.Length)
			{
				break;
			}

			upgradeMarks[i].gameObject.SetActive(true);
			upgradeMarks[i].color = sideColor;
		}
	}
}
