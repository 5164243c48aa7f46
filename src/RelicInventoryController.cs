/*
 * Lists the player's relics in a scrolling table with two relics per row, filtered by all, hero or
 * tower type, with a details panel for the selected relic and a sell action. Start waits for the
 * online state, counts relics per filter once into relicCounterDict, hooks ConfigureInstance as
 * the row builder and selects the ALL filter. A filter change rebuilds relicList, then RefreshUI
 * reloads the table and clears the selection through OnRelicClicked(null). Selling asks for
 * confirmation, then on the server response forces the current filter to reload and decrements the
 * cached counts instead of recounting.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class RelicInventoryController : SceneController {
	public enum RelicFilter
	{
		ALL = 0,
		HERO = 1,
		TOWER = 2
	}
	
	public ScrollableList table;
	public GameObject emptyLabel;
	
	public RelicPrefabSwitch relicProxy;
	
	public GameObject detailsContainer;

	public UILabel relicTypeLabel;
	public UILabel relicNameLabel;
	public UILabel relicDescriptionLabel;
	public UILabel relicEquippedLabel;
	public UILabel relicPriceLabel;
	public UILabel relicLevelRequirement;

	public UILabel relicCounter;
	
	public GameObject upArrowSprite;
	public GameObject downArrowSprite;
	
	// dictionary that holds amount of relics for each filter (to not calc this everytime we filter)
	private Dictionary<RelicFilter, int> relicCounterDict;
	/// <summary>
	/// Starts at TOWER rather than ALL, so the OnFilterSelected(ALL) call in Start is not skipped
	/// by the same-filter check.
	/// </summary>
	private RelicFilter currentFilter = RelicFilter.TOWER;
	public RelicInventoryFilter[] filterButtons;
	
	private List<RelicInstance> relicList;
	private RelicInstance currentRelic;
	
	IEnumerator Start()
	{	
		yield return StartCoroutine(InitializationManager.instance.WaitForOnline());

		//counter
		relicCounterDict = new Dictionary<RelicFilter, int>();
		// Every filter starts at zero, so the increments and lookups below always find their key.
		foreach (RelicFilter aFilter in Enum.GetValues(typeof(RelicFilter)))
		{
			relicCounterDict.Add(aFilter,0);
		}
		UserProfile userProf = UserProfileManager.instance.userProfile;
		foreach (KeyValuePair<string, RelicInstance> kv in userProf.relics)
		{
			// Relics of a type other than HERO or TOWER fall through and are counted only under
			// ALL.
			switch (kv.Value.relicDM.relicType)
			{
				case RelicType.HERO:
					relicCounterDict[RelicFilter.HERO]++;
					break;
				case RelicType.TOWER:
					relicCounterDict[RelicFilter.TOWER]++;
					break;
			}
			relicCounterDict[RelicFilter.ALL]++;
		}
		
		table.SetConfigureInstanceDelegate(ConfigureInstance);
		OnFilterSelected(RelicFilter.ALL);
		
		UpdateCounters();
	}

	private void UpdateCounters()
	{
		foreach (RelicInventoryFilter aControl in filterButtons)
		{
			aControl.buttonLabel.SetLocalizationParameters(relicCounterDict[aControl.filter]);
		}
		
		// The shown maximum is capped by the number of defined relics; for example, 40 definitions
		// with a configured limit of 30 gives 30, while 20 definitions gives 20.
		int maxRelicsAmount = Mathf.Min(ClientDataModel.current.relicsDM.Count, ClientDataModel.current.generalConfigDM.maxRelicsAmount);
		relicCounter.SetLocalizationParameters(relicCounterDict[RelicFilter.ALL], maxRelicsAmount);
	}
	
	void Update()
	{
		// Each arrow shows only while the list can still scroll in that direction.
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
	}
	
	void RefreshUI()
	{
		emptyLabel.SetActive(relicList.Count == 0);
		
		ConfigureTable();

		// its required to update proper view 
		OnRelicClicked(null);
	}

	private void ConfigureTable()
	{
		// reset list
		table.ReloadData(1);
		
		// Two relics per row, rounded up: 4 relics give 2 rows, 5 give 3 and 0 give 0.
		if (relicList.Count % 2 == 0)
		{
			table.ReloadData(relicList.Count / 2);
		}
		else
		{
			table.ReloadData(relicList.Count / 2 + 1);
		}
		
		table.GotoTop();
	}
	
	void ConfigureInstance(Transform t, int pos)
	{
		RelicInventoryItem ri = t.GetComponent<RelicInventoryItem>();

		RelicInstance first = null;
		RelicInstance second = null;

		int relicCount = relicList.Count;
		// Row pos holds relics 2*pos and 2*pos+1; with 5 relics, row 2 gets relic 4 and a null
		// second slot, which RelicInventoryItem hides.
		if (2 * pos < relicCount)
		{
			first = relicList[2 * pos];
		}
		if (2 * pos + 1 < relicCount)
		{
			second = relicList[2 * pos + 1];
		}

		// Selection compares references with currentRelic, so only the exact instance last clicked
		// is highlighted.
		ri.Configure(0, first, first == currentRelic);
		ri.Configure(1, second, second == currentRelic);

		// The same handler is reassigned each time a row is configured.
		ri.onClickAction = OnRelicClicked;
	}
	
	void OnRelicClicked(RelicInstance relic)
	{
		// currentRelic is the relic OnRelicSell sells and the one ConfigureInstance highlights.
		currentRelic = relic;

		if (relic == null)
		{
			detailsContainer.SetActive(false);
		}
		else
		{
			// wake up container
			detailsContainer.SetActive(true);

			// single details
			RelicDM r = currentRelic.relicDM;
			relicProxy.Configure(r);

			relicTypeLabel.text = AppLocalization.instance.Get(r.relicType.ToString());
			relicNameLabel.text = r.name;
			relicDescriptionLabel.text = r.description;
			// The price comes from the relic's rarity entry, and OnRelicSell puts this label's
			// text into its confirmation message.
			relicPriceLabel.text = ClientDataModel.current.relicRaritiesDM[r.relicRarity].price.ToString();
			relicLevelRequirement.text = string.Format(AppLocalization.instance.Get("RelicSelection_LevelRequired"), r.levelRequirement);

			if(relic.equipped)
			{
				relicEquippedLabel.gameObject.SetActive(true);
				relicEquippedLabel.SetLocalizationParameters(currentRelic.ownerName);
			}
			else
			{
				relicEquippedLabel.gameObject.SetActive(false);
			}
		}
		
		// select items that should be selected
		List<Transform> items = table.GetListItemInstances();
		// Only rows already instantiated are updated here; rows built later take their highlight
		// from ConfigureInstance.
		foreach(var item in items)
		{
			RelicInventoryItem ri = item.GetComponent<RelicInventoryItem>();
			ri.SelectRelic(relic);
		}
	}
	
	public void OnFilterButton()
	{
		// All buttons are cleared first, so only the pressed one stays highlighted.
		foreach (RelicInventoryFilter aFilter in filterButtons)
		{
			aFilter.SetBackground(false);
		}
		
		// Depends on UIButton.current being the pressed button and carrying a
		// RelicInventoryFilter.
		RelicInventoryFilter currentButton = UIButton.current.GetComponent<RelicInventoryFilter>();
		currentButton.SetBackground(true);
		OnFilterSelected(currentButton.filter);
	}
	
	private void OnFilterSelected(RelicFilter newFilter)
	{	
		// dont request same data
		if (newFilter == currentFilter)
		{
			return;
		}
		
		currentFilter = newFilter;
		UserProfile userProf = UserProfileManager.instance.userProfile;
		
		// find your filter control
		RelicInventoryFilter foundControl = null;

		// If several buttons share a filter, the last match gets the highlight; this path does not
		// clear the other buttons.
		for (int i = 0; i < filterButtons.Length; i++)
		{
			if (filterButtons[i].filter == newFilter)
			{
				foundControl = filterButtons[i];
			}
		}
		
		if (foundControl != null)
		{
			foundControl.SetBackground(true);
		}
		
		switch (newFilter)
		{
		case RelicFilter.ALL:
			// ALL copies every relic from the profile; the other cases keep only relics whose type
			// matches.
			relicList = new List<RelicInstance>(userProf.relics.Values);
			break;
		case RelicFilter.HERO:
			relicList = userProf.relics.Values.Where(item => item.relicDM.relicType == RelicType.HERO).ToList();
			break;
		case RelicFilter.TOWER:
			relicList = userProf.relics.Values.Where(item => item.relicDM.relicType == RelicType.TOWER).ToList();
			break;
			
		}
		RefreshUI();
	}

	public void OnRelicSell()
	{
		string title = AppLocalization.instance.Get("RelicInventory_Sell");
		string content = string.Format(AppLocalization.instance.Get("RelicInventory_SellMsg"),relicPriceLabel.text);
		
		PopupManager.ShowPopup(PopupDataModel.CancelOk(title, content, () =>
		{
			// Input is blocked while the sell request is issued and unblocked right after
			// SellRelic returns.
			UICamera.StartBlockingInput();
			// The relic data is captured here because the refresh in the response handler sets
			// currentRelic to null before it is reported and counted.
			RelicDM selectedRelicDM = currentRelic.relicDM;
			SessionManager.instance.SellRelic(currentRelic, resp => 
			{
				Reporting.RelicSell(selectedRelicDM);
				// force refresh after sold
				RelicFilter lastFilter = currentFilter;
				// Moves currentFilter off the shown filter so OnFilterSelected(lastFilter) passes
				// its same-filter check; for example, while showing ALL it is set to HERO, and the
				// ALL list is then rebuilt.
				currentFilter = (currentFilter != RelicFilter.ALL) ? RelicFilter.ALL : RelicFilter.HERO;
				OnFilterSelected(lastFilter);

				// Counts are lowered by hand; a relic of any other type lowers only ALL.
				relicCounterDict[RelicFilter.ALL]--;
				if (selectedRelicDM.relicType == RelicType.HERO)
				{
					relicCounterDict[RelicFilter.HERO]--;
				}
				else if (selectedRelicDM.relicType == RelicType.TOWER)
				{
					relicCounterDict[RelicFilter.TOWER]--;
				}
				UpdateCounters();
			});
			UICamera.StopBlockingInput();
		}, null, SceneRegistry.PopUpScene));
	}

	public override void OnBackButton()
	{
		StartCoroutine(ExitSceneCoroutine(base.OnBackButton));
	}

	private IEnumerator ExitSceneCoroutine(Action cb)
	{
		yield return new WaitForSeconds(0.5f);

		// base.OnBackButton runs half a second after the press, and only if input is not blocked
		// at that moment; otherwise the back press is dropped.
		if (!UICamera.IsBlockingInput() && (!LoadingPopupManager.ShouldBlockInput))
		{
			cb();
		}
	}
}
