/*
 * Builds the trophy room after initialization. It counts completed and listed achievements per
 * category, keeps only the achievements that may be shown, and fills a horizontal list of category
 * buttons and a list of trophy rows. Selecting a category filters the kept achievements, sorts
 * them by the current sort and reloads the rows, two achievements per row. Update toggles the
 * scroll arrows from each list's position, and the arrow buttons drag the category list by one
 * item.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

/// Controller for the Trophy Room scene
public class TrophyController : SceneController
{
	public UILabel amountLabel;
	public UILabel sortLabel;
	public ScrollableList buttonTable;
	public ScrollableList table;

	public GameObject upArrowSprite;
	public GameObject downArrowSprite;
	public GameObject leftArrowSprite;
	public GameObject rightArrowSprite;

	private SortType currentSort;
	private string currentFilter;
	private List<AchievementCounter> buttonList;

	/// <summary>
	/// Achievements of the selected category in display order; ConfigureInstance reads them two per
	/// row.
	/// </summary>
	private List<AchievementDM> currentAchivementList;

	/// <summary>
	/// Achievements that pass the visibility and enabled checks, keyed by id; category lists and
	/// the total count draw only from these.
	/// </summary>
	private Dictionary<string, AchievementDM> localAchievementsData;

	private enum SortType
	{
		TROPHY_TYPE,
		PROGRESS
	}

	/// <summary>
	/// completed counts every completed achievement of the category, while total also requires that
	/// its type is enabled, so completed can exceed total.
	/// </summary>
	public struct AchievementCounter
	{
		public AchievementCategory achCategory;
		public int completed;
		public int total;
	}

	private System.Collections.IEnumerator Start()
	{
		// Wait until the InitializationManager has finished to load files from Local Storage
		yield return StartCoroutine(InitializationManager.instance.WaitForOnline());

		// localAchievementsData will conatin a filter version of AchievementsDM to avoid accessing any achievement that it's not visible in the collection
		localAchievementsData = new Dictionary<string, AchievementDM>();

		// Build the achCounter dictionary
		Dictionary<string, AchievementCounter> achCounter = new Dictionary<string, AchievementCounter>();
		ClientDataModel clientDM = ClientDataModel.current;
		foreach (AchievementCategory cat in clientDM.achievementCategoryDM.Values)
		{
			achCounter.Add(cat.id, new AchievementCounter() { achCategory = cat });
		}

		// Achievement counter must include all the achievements that are in the common table
		int numAchievementCompleted = 0;
		foreach (AchievementDM achDM in clientDM.achievementsDM.Values)
		{
			AchievementCounter ag;
			// Achievements with no category, or with a category missing from the category table,
			// are left out of every count.
			if (!string.IsNullOrEmpty(achDM.category) && achCounter.TryGetValue(achDM.category, out ag))
			{
				Achievement ach = UserProfileManager.instance.userProfile.achievements.TryGetValue(achDM.id);
				bool isAchievementCompleted = ach != null && ach.progress == 1f;
				if (isAchievementCompleted)
				{
					++numAchievementCompleted;
					ag.completed++;
				}

				// A hidden achievement still appears once completed; in both cases its type must
				// also be enabled.
				if (achDM.isVisibleInCollection || (!achDM.isVisibleInCollection && ach != null && ach.progress == 1f))
				{
					if (clientDM.IsAchievementEnabled(achDM.achievementType))
					{
						ag.total++;
						localAchievementsData.Add(achDM.id, achDM);
					}
				}

				// AchievementCounter is a struct, so the modified copy has to be written back into
				// the dictionary.
				achCounter[achDM.category] = ag;
			}
		}

		buttonList = new List<AchievementCounter>(achCounter.Values);

		// Delete empty achievements count
		this.buttonList.RemoveAll(item => item.total == 0);

		// Sort list by category order
		this.buttonList.Sort((a, b) => a.achCategory.sortIndex - b.achCategory.sortIndex);

		// The completed count is not limited to kept achievements, so it may differ from the kept
		// total shown beside it.
		amountLabel.SetLocalizationParameters(new object[]{ numAchievementCompleted, localAchievementsData.Count });

		table.SetConfigureInstanceDelegate(ConfigureInstance);
		buttonTable.SetConfigureInstanceDelegate(ConfigureButtonInstance);

		buttonTable.ReloadData(this.buttonList.Count);
		buttonTable.GotoTop();

		currentSort = SortType.TROPHY_TYPE;
		// Clearing currentFilter keeps the call below from being skipped by the equality check in
		// OnFilterSelected.
		currentFilter = null;
		if (this.buttonList != null && this.buttonList.Count > 0)
			OnFilterSelected(this.buttonList[0].achCategory.id);
	}

	private void Update()
	{
		if (table != null)
		{
			upArrowSprite.SetActive(!table.IsOnBeginningPosition());
			downArrowSprite.SetActive(!table.IsOnEndPosition());
		}
		else
		{
			upArrowSprite.SetActive(false);
			downArrowSprite.SetActive(false);
		}

		if (buttonTable != null)
		{
			leftArrowSprite.SetActive(!buttonTable.IsOnBeginningPosition());
			rightArrowSprite.SetActive(!buttonTable.IsOnEndPosition());
		}
		else
		{
			leftArrowSprite.SetActive(false);
			rightArrowSprite.SetActive(false);
		}
	}

	void ConfigureButtonInstance(Transform t, int pos)
	{
		TrophyFilterButton trophyFilterButton = t.GetComponent<TrophyFilterButton>();
		AchievementCounter filter = this.buttonList[pos];
		trophyFilterButton.Configure(filter, filter.achCategory.id == this.currentFilter, OnFilterSelected);
	}

	void ConfigureInstance(Transform t, int pos)
	{
		TrophyListItem trophyListItem = t.GetComponent<TrophyListItem>();

		int numAch = this.currentAchivementList.Count;
		// Row pos shows entries 2*pos and 2*pos+1; with five achievements, row 2 gets entry 4 and
		// a null second slot, which hides that half.
		AchievementDM achDM1 = 2 * pos >= numAch ? null : this.currentAchivementList[2 * pos];
		AchievementDM achDM2 = 2 * pos + 1 >= numAch ? null : this.currentAchivementList[2 * pos + 1];
		Achievement ach1 = null;
		Achievement ach2 = null;
		if (achDM1 != null)
			UserProfileManager.instance.userProfile.achievements.TryGetValue(achDM1.id, out ach1);
		if (achDM2 != null)
			UserProfileManager.instance.userProfile.achievements.TryGetValue(achDM2.id, out ach2);

		trophyListItem.Configure(0, achDM1, ach1);
		trophyListItem.Configure(1, achDM2, ach2);
	}

	private void OnFilterSelected(string newFilter)
	{
		// Reselecting the active category does nothing, so its list is not re-sorted or scrolled
		// back to the top.
		if (newFilter == this.currentFilter)
			return;

		this.currentFilter = newFilter;
		foreach (Transform t in this.buttonTable.GetListItemInstances())
		{
			TrophyFilterButton trophyFilterButton = t.GetComponent<TrophyFilterButton>();
			trophyFilterButton.SetBackground(trophyFilterButton.achievementFilter == this.currentFilter);
		}

		currentAchivementList = localAchievementsData.Values.Where(item => item.category == this.currentFilter).ToList();

		ReloadTable();
	}

	private void ReloadTable()
	{
		string sortLabelLocalization = string.Empty;
		switch (currentSort)
		{
			case SortType.TROPHY_TYPE:
				currentAchivementList.Sort(SortByTrophyType);
				sortLabelLocalization = "Trophy_SortTrophyType";
				break;
			case SortType.PROGRESS:
				currentAchivementList.Sort(SortByProgress);
				sortLabelLocalization = "Trophy_SortProgress";
				break;
		}
		sortLabel.text = AppLocalization.instance.Get(sortLabelLocalization);

		// The row count rounds up: five achievements give 2 + 1 = 3 rows.
		int num = ((currentAchivementList.Count / 2) + (currentAchivementList.Count % 2));

		table.ReloadData(num);
		table.GotoTop();
	}

	private int SortByTrophyType(AchievementDM ach1, AchievementDM ach2)
	{
		// Orders by trophy type value, then by id so that equal types keep a fixed order.
		int trophyCompare = (int)ach1.trophyType - (int)ach2.trophyType;
		return trophyCompare != 0 ? trophyCompare : string.Compare(ach1.id, ach2.id);
	}

	private int SortByProgress(AchievementDM ach1, AchievementDM ach2)
	{
		float progress1 = 0f;
		float progress2 = 0f;
		Achievement achievement;
		if (UserProfileManager.instance.userProfile.achievements.TryGetValue(ach1.id, out achievement))
			progress1 = achievement.progress;
		if (UserProfileManager.instance.userProfile.achievements.TryGetValue(ach2.id, out achievement))
			progress2 = achievement.progress;

		// Higher progress sorts first; achievements without a profile entry count as 0, and ties
		// fall back to id.
		if (progress1 < progress2)
			return 1;
		else if (progress1 > progress2)
			return -1;
		return string.Compare(ach1.id, ach2.id);
	}

	public void OnSortButton()
	{
		// Cycles through the sort types in declaration order, wrapping from the last back to the
		// first.
		currentSort = (SortType)(((int)currentSort + 1) % Enum.GetValues(typeof(SortType)).Length);
		ReloadTable();
	}

	public void OnLeftArrowButton()
	{
		// Drags the category list by one item width per press.
		this.buttonTable.Drag((Vector2)(this.buttonTable.listItemSize * Vector3.right));
	}

	public void OnRightArrowButton()
	{
		this.buttonTable.Drag((Vector2)(this.buttonTable.listItemSize * Vector3.left));
	}
}
