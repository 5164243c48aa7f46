/*
 * Singleton that holds the build-spot menu prefabs, creates the menu for the spot just tapped, and
 * removes it again. Start waits for InitializationManager to come online. It then fills
 * relicsByClass with one RelicStatsManager per TowerClass, built from the user profile's tower
 * relics; the menu buttons read these for cost modifiers. _actualSpot remembers the spot whose
 * menu was last created, and the display and the unit-placement button reach the occupant and the
 * display through actualSpot.
 */
using UnityEngine;
using System.Collections;

using System;
using System.Collections.Generic;

public class BuildableSpotDisplayFactory : DisposableSingleton<BuildableSpotDisplayFactory>
{
	public GameObject 								rangeIndicatorPrefab;
	public BuildableSpotDisplay 					buildableSpotDisplayPrefab;
	public BuildableSpotButtonTowerBuild 			buttonTowerBuildPrefab;
	public BuildableSpotButtonUpgrade 				buttonTowerUpgradePrefab;
	public BuildableSpotButtonConfirm 				buttonConfirmPrefab;
	public BuildableSpotButtonSell					buildableSpotButtonSellPrefab;
	public BuildableSpotUnitPlacement				buttonUnitPlacementPrefab;
	public BuildableSpotDescription					descriptionPrefab;
	public BuildableSpotButtonBomb					buttonDebrisBombPrefab;
	public BuildableSpotButtonTowerActivation		buttonTowerActivationPrefab;
	public GameObject								BuildableMark;

	private BuildableSpot							_actualSpot;
	public BuildableSpot							actualSpot { get { return _actualSpot; } }

	/// <summary>
	/// Null until Start's coroutine gets past the wait for initialization.
	/// </summary>
	Dictionary<TowerClass, RelicStatsManager>		_relicsByClass;
	public Dictionary<TowerClass, RelicStatsManager> relicsByClass
	{ 
		get { return _relicsByClass; } 
	}

	IEnumerator Start ()
	{
		// WAIT FOR INITIALIZE
		yield return StartCoroutine( Singleton<InitializationManager>.instance.WaitForOnline() );

		//Initialize tower relics
		_relicsByClass = new Dictionary<TowerClass, RelicStatsManager>();
		foreach(TowerClass t in Enum.GetValues(typeof(TowerClass)))
		{
			List<RelicEquipSlot> relics = Singleton<UserProfileManager>.instance.userProfile.GetTowerRelicByClass(t, ForceSide.NONE);
			relicsByClass.Add(t, new RelicStatsManager(relics, RelicType.TOWER));
		}
	}

	/// <summary>
	/// Links spot and display both ways and records the spot. An earlier display is not destroyed
	/// here; that is left to RemoveActualBuildableSpotDisplay.
	/// </summary>
	public BuildableSpotDisplay CreateBuildableSpotDisplay(BuildableSpot spot)
	{
		BuildableSpotDisplay display = Instantiate(buildableSpotDisplayPrefab) as BuildableSpotDisplay;
		display.transform.parent = this.transform;
		display.transform.localScale = Vector3.one;
		display.transform.localPosition = Vector3.zero;
		
		display.buidableSpot = spot;
		spot.display = display;

		// SAVE REFERENCE in factory
		_actualSpot = spot;
		return display;
	}

	/// <summary>
	/// Destroys the recorded spot's display and clears the record. The build preview proxy is
	/// switched off even when no spot was recorded.
	/// </summary>
	public void RemoveActualBuildableSpotDisplay()
	{
		Log.Debug("RemoveBuildableSpotDisplay");
		if (actualSpot != null)
		{
			Destroy (actualSpot.display.gameObject);
			_actualSpot = null;
		}

		UIManager.instance.buildPreviewProxy.gameObject.SetActive(false);
	}

}
