/*
 * Category button in the trophy room. Configure stores the category id and selection callback,
 * shows the on or off background and writes the completed and total counts into every label
 * through the localized category format. A click passes the stored id back to the callback.
 */
using UnityEngine;
using System;

public class TrophyFilterButton : MonoBehaviour 
{
	public GameObject OffSprite;
	public GameObject OnSprite;
	public UILabel[] buttonLabels;

	private Action<string> callback;

	private string _achievementFilter;
	public string achievementFilter { get { return this._achievementFilter; } }

	public void Configure(TrophyController.AchievementCounter filter, bool selected, Action<string> cb)
	{
		this._achievementFilter = filter.achCategory.id;
		this.callback = cb;

		SetBackground(selected);
		foreach (UILabel label in this.buttonLabels)
			label.text = string.Format(AppLocalization.instance.Get(filter.achCategory.categoryName), filter.completed, filter.total);
	}

	public void SetBackground(bool selected)
	{
		this.OnSprite.SetActive(selected);
		this.OffSprite.SetActive(!selected);
	}

	private void OnClick()
	{
		if (this.callback != null)
			this.callback(this.achievementFilter);
	}
}
