/*
 * Builds the ring of menu buttons shown over a tapped build spot, and keeps that ring over the
 * spot on screen. Start picks one layout from the spot's state: build buttons for an empty spot,
 * one activation button for an inactive timed tower, upgrade, placement and sell buttons for other
 * towers, or one bomb button for debris. A button stores its callback in yesAction and calls
 * MakeAction. MakeAction either runs the callback at once through YesPreAction or first shows the
 * shared confirm button and the description. The six anchor transforms decide where each button
 * sits.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

public class BuildableSpotDisplay : MonoBehaviour
{
	public BuildableSpot 							buidableSpot;

	/// <summary>
	/// Distance from the display centre at which CircularPosition lays out the bomb and activation
	/// buttons.
	/// </summary>
	private const float								RADIUS = 105f;

	//Anchors to where new buttons buttons are parented
	public Transform 								transformer;
	public Transform 								descriptionPositionLeft;
	public Transform 								descriptionPositionRight;
	
	/// <summary>
	/// Anchor slots for buttons. GetTowerButtonParent maps each tower class to one of the six.
	/// GetTowerUpgradeButtonParent maps upgrade indexes to t or to the four outer ones. br and bl
	/// also hold the unit-placement and sell buttons.
	/// </summary>
	public Transform 								tl;
	public Transform 								t;
	public Transform 								tr;
	public Transform 								br;
	public Transform 								b;
	public Transform 								bl;
	
	//Available buttons
	private BuildableSpotButton						_selectedButton;
	private BuildableSpotButtonConfirm				_buttonConfirm;
	private BuildableSpotDescription				_description;

	/// <summary>
	/// Write-only. Before replacing the selection, it un-hides the button that was selected before,
	/// so only the newest selection can stay hidden by AddConfirmButton.
	/// </summary>
	public BuildableSpotButton selectedButton
	{
		set {
			if (_selectedButton != null)
			{
				_selectedButton.isHide = false;
			}
			
			_selectedButton = value;
		}
	}


	/// <summary>
	/// Created from the factory prefab on first use, then reused for every confirmation;
	/// AddConfirmButton re-parents it onto whichever button was tapped.
	/// </summary>
	public BuildableSpotButtonConfirm buttonConfirm
	{
		get {

			if (_buttonConfirm == null)
			{
				_buttonConfirm = Instantiate(BuildableSpotDisplayFactory.instance.buttonConfirmPrefab) as BuildableSpotButtonConfirm;
			}
			return _buttonConfirm;
		}
	}

	/// <summary>
	/// Created on first use, parented to this display at unit scale with isLeft false, and reused
	/// afterwards.
	/// </summary>
	public BuildableSpotDescription description
	{
		get
		{

			if (_description == null)
			{
				_description = Instantiate(BuildableSpotDisplayFactory.instance.descriptionPrefab) as BuildableSpotDescription;
				_description.transform.parent = this.transform;
				_description.transform.localScale = Vector3.one;
				_description.isLeft = false;
			}
			return _description;
		}
	}

	/// <summary>
	/// Every button made by the Create methods, in creation order; ObscureButtons and the layout
	/// loops walk this list.
	/// </summary>
	List<BuildableSpotButton> buttons = new List<BuildableSpotButton>();
	

	//Actions that the buttons can take, must be defined in the too level buttons, they will call MakeAction and do this action.
	public System.Action								yesAction;
	
	void Start()
	{
		// Without a spot there is nothing to lay out or follow, so the display removes itself.
		if (buidableSpot == null)
		{
			DestroyObject(gameObject);
			return;
		}
		
		if (!buidableSpot.isOccupied)
		{
			CreateBuildDisplay();
		}
		else if (buidableSpot.occupant is TowerEntity)
		{
			TowerEntity tower = buidableSpot.occupant as TowerEntity;

			// A timed tower that is not yet active gets only the activation button. A tower
			// without the timed component, or with an active one, gets the upgrade menu.
			if(tower.arenaTimedTowerComponent != null && !tower.arenaTimedTowerComponent.isActive)
			{
				CreateActivationDisplay();
			}
			else
			{
				CreateUpgradeDisplay();
			}
			
		}
		else if(buidableSpot.occupant is DebrisEntity)
		{
			CreateBombDisplay();
		}
		else
		{
			Log.Error("Need to define a display type for this entity");
		}

		// Update cannot project the spot without this camera, so the intro tween is skipped and
		// the transformer keeps its prefab scale.
		if (Director.instance.miniGameCamera == null)
		{
			Log.Warning("DIRECTOR MINIGAME CAMERA IS NULL");
			return;
		}


		// Starts collapsed and turned 90 degrees about z; the tween grows it to full scale and
		// turns it back over 0.3 seconds. With no buttons it stays at zero scale.
		transformer.localScale = Vector3.zero;
		transformer.localRotation = Quaternion.Euler(Vector3.forward*90);
		if (buttons.Count > 0)
		{
			HOTween.To (transformer, 0.3f, 
		            new TweenParms().Prop("localScale", Vector3.one)
							.Prop ("localRotation", Quaternion.Euler(Vector3.zero))
			            .Ease(EaseType.EaseOutCubic)
			);
			
			// Places the display over the spot now, so it does not wait for the first frame's
			// Update.
			Update ();
		}
	}
	
	void Update()
	{
		if (Director.instance.miniGameCamera == null)
			return;
		// Projects the spot's world position to viewport coordinates with the mini-game camera,
		// then back to world space with the UI camera, so the menu tracks the spot. The z value is
		// then set to the UI camera's own z.
		Vector3 pos = UIManager.instance.mainCamera.ViewportToWorldPoint( Director.instance.miniGameCamera.WorldToViewportPoint(buidableSpot.transform.position) );
		pos.Set(pos.x, pos.y, UIManager.instance.mainCamera.transform.position.z);
		transform.position = pos;
	}
	

	/// <summary>
	/// Hides the tapped button's icon and dims every other button. It then seats the confirm button
	/// on the tapped button, carrying bsb's price and the spot's occupant, and lets the caller fill
	/// the description. _selectedButton must already be set.
	/// </summary>
	public void AddConfirmButton(BuildableSpotButton bsb, System.Action<BuildableSpotDescription> configureDescriptionCb)
	{
		// THIS HIDES THE SELECTED BUTTON
		_selectedButton.isHide = true;
		ObscureButtons(_selectedButton);
		
		buttonConfirm.transform.parent = _selectedButton.transform; 
		buttonConfirm.transform.localPosition = Vector3.zero;
		buttonConfirm.transform.localScale = Vector3.one;

		if (bsb == null)
			Log.Warning("AddConfirmButton:: BuildableSpotButton NULL");
		buttonConfirm.price = bsb.price;
		buttonConfirm.tower = buidableSpot.occupant;

		// SET BUTTON VALUES
		configureDescriptionCb(description);
	}

	/// <summary>
	/// Without confirmation, this runs the stored action now. With confirmation, it needs
	/// configureDescriptionCb and only shows the confirm UI, leaving yesAction pending until
	/// YesPreAction runs later.
	/// </summary>
	public void MakeAction(BuildableSpotButton bsb, bool needConfirmation, System.Action<BuildableSpotDescription> configureDescriptionCb = null)
	{
		if (yesAction == null)
		{
			Log.Error ("THERE IS NO 'YESACTION' SET");
			return;
		}

		if ( !needConfirmation )
		{
			YesPreAction ();
		}
		else
		{
			if (configureDescriptionCb == null)
			{
				Log.Error ("Cannot configure description, configure cb is null");
				return;
			}
			AddConfirmButton (bsb, configureDescriptionCb);
		}
	}
	
	/// <summary>
	/// BuildableSpotDescription invokes the yesAction in the button/action that triggered en event in it
	/// </summary>
	public void YesPreAction()
	{

		// THIS HIDES THE RANGE
		buidableSpot.HideRangeIndicator();
		
		// The action is cleared after it runs, so MakeAction refuses to continue until a button
		// sets a new one.
		yesAction();

		// RESET YES ACTIOn
		yesAction = null;
	}


	/// <summary>
	/// Makes one build button per TowerDM the spot offers. Each goes on the anchor for its tower
	/// class and gets that class's build-cost relic modifier. relicsByClass only has entries after
	/// the factory's Start coroutine has finished.
	/// </summary>
	void CreateBuildDisplay()
	{
		List<TowerDM> dmList = buidableSpot.TowerDMs;
		for(int i=0;i<dmList.Count;i++)
		{
			TowerDM tower = dmList[i];
			BuildableSpotButtonTowerBuild button = Instantiate(BuildableSpotDisplayFactory.instance.buttonTowerBuildPrefab) as BuildableSpotButtonTowerBuild;
			// A class with no anchor yields null, which leaves the button at the scene root.
			button.transform.parent = GetTowerButtonParent(tower);
			button.transform.localScale = Vector3.one;
			button.transform.localPosition = Vector3.zero;
			
			animateButton(button.transform, i, dmList.Count);
			button.display = this;
			
			button.Configure( tower );
			button.ApplyRelic(BuildableSpotDisplayFactory.instance.relicsByClass[tower.towerClass], RelicModifierType.BCOST);
			
			buttons.Add(button);
		}
	}

	void CreateBombDisplay()
	{
		// Reads the occupant through the factory's recorded spot; it matches buidableSpot when
		// this display came from CreateBuildableSpotDisplay.
		DebrisEntity debris = BuildableSpotDisplayFactory.instance.actualSpot.occupant as DebrisEntity;
		if (debris == null)
		{
			Log.Error("debris is null!");
			return;
		}
		BuildableSpotButtonBomb button = Instantiate(BuildableSpotDisplayFactory.instance.buttonDebrisBombPrefab) as BuildableSpotButtonBomb;
		buttons.Add ( button );

		button.display = this;
		button.Configure ();

		for(int i=0; i<buttons.Count; i++)
		{
			Transform t = buttons[i].transform;
			t.parent = this.transform;
			t.localScale = Vector3.one;
			// Each button's place on a circle of RADIUS comes from its index and the total count;
			// with the single bomb button this is index 0 of 1.
			t.localPosition = VectorUtils.CircularPosition(i, buttons.Count, RADIUS, 135);
			animateButton(t, i, buttons.Count);

		}


		
	}

	void CreateActivationDisplay()
	{
		BuildableSpotButtonTowerActivation button = Instantiate(BuildableSpotDisplayFactory.instance.buttonTowerActivationPrefab) as BuildableSpotButtonTowerActivation;
		buttons.Add ( button );

		button.display = this;
		button.Configure ();
		
		for(int i=0; i<buttons.Count; i++)
		{
			Transform t = buttons[i].transform;
			t.parent = this.transform;
			t.localScale = Vector3.one;
			// Same circular layout as the bomb display, here with the single activation button.
			t.localPosition = VectorUtils.CircularPosition(i, buttons.Count, RADIUS, 135);
			animateButton(t, i, buttons.Count);
			
		}


	}

	void CreateUpgradeDisplay()
	{
		TowerEntity tower = BuildableSpotDisplayFactory.instance.actualSpot.occupant as TowerEntity;
		if (tower == null)
		{
			Log.Error("tower is null!");
			return;
		}
		
		// Upgrade buttons appear only after the tutorial and while the tower can upgrade. Each
		// applies both the build-cost and the upgrade-cost relic modifiers for its class.
		if (TutorialState.IsDone && tower.canUpgrade )
		{
			for(int i=0; i<tower.upgrades.Count; i++)
			{
				TowerDM tDM = tower.upgrades[i];
				BuildableSpotButtonUpgrade upgradeButton = Instantiate(BuildableSpotDisplayFactory.instance.buttonTowerUpgradePrefab) as BuildableSpotButtonUpgrade;
				upgradeButton.display = this;
				upgradeButton.Configure( tDM );

				var relic = BuildableSpotDisplayFactory.instance.relicsByClass[tDM.towerClass];
				upgradeButton.ApplyRelic(relic, RelicModifierType.BCOST);
				upgradeButton.ApplyRelic(relic, RelicModifierType.UCOST);

				buttons.Add (upgradeButton);
			}
		}

		SpawnerTowerEntity spawner = buidableSpot.occupant as SpawnerTowerEntity;
		if (spawner != null)
		{
			BuildableSpotUnitPlacement upgradeButton = Instantiate(BuildableSpotDisplayFactory.instance.buttonUnitPlacementPrefab) as BuildableSpotUnitPlacement;
			
			buttons.Add (upgradeButton);
		}
		
		if (tower.canSell)
		{
			BuildableSpotButtonSell sellButton = Instantiate(BuildableSpotDisplayFactory.instance.buildableSpotButtonSellPrefab) as BuildableSpotButtonSell;
			sellButton.display = this;
			sellButton.Configure( tower.towerDM );
			
			buttons.Add( sellButton );
		}
		
		
		
		// Upgrade buttons are added first, so their list index i equals their index in
		// tower.upgrades, which GetTowerUpgradeButtonParent uses. Example: two upgrades go to tl
		// and tr, while one upgrade goes to t.
		for(int i=0; i<buttons.Count; i++)
		{
			BuildableSpotButton button = buttons[i];
			
			if (button is BuildableSpotButtonUpgrade)
			{
				button.transform.parent = GetTowerUpgradeButtonParent( i, tower.upgrades.Count );
			}
			else if (button is BuildableSpotUnitPlacement)
			{
				button.transform.parent = br;
			}
			else if (button is BuildableSpotButtonSell)
			{
				button.transform.parent = bl;
			}
			
			button.transform.localScale = Vector3.one;
			button.transform.localPosition = Vector3.zero;
			
			animateButton(button.transform, i, buttons.Count);
			
		}
	}

	
	Transform GetTowerButtonParent(TowerDM towerDM)
	{
		if (towerDM.towerClass == TowerClass.RANGE)
		{
			return tl;
		}
		else if (towerDM.towerClass == TowerClass.MELEE)
		{
			return t;
		}
		else if (towerDM.towerClass == TowerClass.FIRE)
		{
			return tr;
		}
		else if (towerDM.towerClass == TowerClass.SPAWNER)
		{
			return br;
		}
		else if (towerDM.towerClass == TowerClass.SUPPORT)
		{
			return b;
		}
		else if (towerDM.towerClass == TowerClass.ARTILLERY)
		{
			return bl;
		}
		else
			return null;
	}
	
	/// <summary>
	/// A single upgrade takes t. Otherwise indexes 0 to 3 go to tl, tr, br and bl, so a fourth
	/// upgrade shares bl with the sell button. A fifth index gets null.
	/// </summary>
	Transform GetTowerUpgradeButtonParent(int index, int quantity)
	{
		if (quantity == 1)
			return t;
		
		if (index == 0)
		{
			return tl;
		}
		else if (index == 1)
		{
			return tr;
		}
		else if (index == 2)
		{
			return br;
		}
		else if (index == 3)
		{
			return bl;
		}
		else
			return null;
	}
	
	
	
	/// <summary>
	/// Dims every button except the given one; passing null dims them all.
	/// </summary>
	void ObscureButtons(BuildableSpotButton exception)
	{
		foreach(BuildableSpotButton býtton in buttons )
		{
			býtton.isDimmed = (býtton != exception);
		}
	}
	
	void animateButton(Transform t, int index, int total)
	{

	}

}
