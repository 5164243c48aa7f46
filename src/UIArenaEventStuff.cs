/*
 * Holds the arena event's HUD references and keeps its event-point count and frenzy display in
 * step with gameplay. Initialize must run first: it resets the labels, configures the buttons and
 * frenzy bar, and subscribes to frenzy activation and to the mini game's end, whose handler drops
 * the frenzy subscription again. Enemy deaths add points, spawn a drop effect and refresh the
 * labels. Each change also updates the report total and raises onEventPointsUpdated.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class UIArenaEventStuff{
	public GameObject mainContainer;

	public GameObject wavesContainer;
	public UILabel wavesLabel;
	public ForceFactionUIController wavesIconIndicator;

	public HeroIconSelectorUIManager heroIconSelectorUIManager;

	public SelectAllHeroesButtonBehaviour selectAllHeroesButton;

	public ArenaUpgradeChampionsButtonBehaviour arenaUpgradeChampionButton;

	public FrenzyBarController frenzyBarController;

	public GameObject eventPointsContainer;
	public GameObject eventPointsFrenzyOn;
	public GameObject eventPointsFrenzyOff;
	public UILabel[] eventPointsLabels;

	public GameObject frenzyBarContainer;
	public UISprite frenzyBarSprite;
	
	public GameObject lowerFrenzyIndicator;
	public GameObject upperFrenzyIndicator;
	public GameObject rightFrenzyIndicator;
	public GameObject leftFrenzyIndicator;
	
	private int _eventPoints;	
	
	public GameObject normalEpPointsEffect;
	public GameObject frenzyEpPointsEffect;

	public delegate void EventPointsUpdatedHandler(int eventPoints);
	public event EventPointsUpdatedHandler onEventPointsUpdated;
	
	public void Initialize()
	{
		DisplayFrenzyIndicator(false);
		this.UpdateEventPointsLabel("0");
				
		this.selectAllHeroesButton.Configure();
		this.arenaUpgradeChampionButton.Configure();
		
		this.frenzyBarController.Configure();
		this.frenzyBarController.onActivate += this.DisplayFrenzyIndicator;
		
		DisposableSingleton<MiniGameManager>.instance.onMinigameFinished += HandleOnMinigameFinished;

		// The select-all button is shown only when the current deck has at least two entries; a
		// null deck hides it.
		if(DisposableSingleton<Arsenal>.instance.currentDeck != null && DisposableSingleton<Arsenal>.instance.currentDeck.Count >= 2)
		{
			this.selectAllHeroesButton.gameObject.SetActive(true);
		}
		else
		{
			this.selectAllHeroesButton.gameObject.SetActive(false);
		}

	}

    private void HandleOnMinigameFinished()
	{
		this.DisplayFrenzyIndicator(false);
		this.frenzyBarController.onActivate -= this.DisplayFrenzyIndicator;		
	}
	
	public void ShowContent(bool activeState)
	{
		// When a single container is assigned, toggling it alone is enough and the separate parts
		// below are left as they are.
		if(mainContainer != null){
			mainContainer.SetActive(activeState);
			return;
		}
		
		this.wavesContainer.SetActive(activeState);
		this.wavesLabel.gameObject.SetActive(activeState);
		this.wavesIconIndicator.gameObject.SetActive(activeState);
		this.heroIconSelectorUIManager.gameObject.SetActive(activeState);

		this.arenaUpgradeChampionButton.gameObject.SetActive(activeState);
		
		this.eventPointsContainer.SetActive(activeState);
		this.frenzyBarContainer.SetActive(activeState);				
		this.frenzyBarSprite.gameObject.SetActive(activeState);
	}

	private int eventPoints {
		get {
			return this._eventPoints;
		}
		set {
			this._eventPoints = value;
			// Every assignment mirrors the count into the mini game's report, so points added here
			// end up in the report total.
			DisposableSingleton<MiniGameManager>.instance.reportGatherer.eventPointsTotal = this._eventPoints;
		}

	}
	
	public void EnemyDeathHandler(InteracterEntity interacter)
	{ 
		EnemyEntity enemy = interacter as EnemyEntity;

		if(enemy == null){ return; }

		int epGained = enemy.arenaEventPoints;
		// Enemies worth zero or negative points produce no effect and no label change; interacters
		// that are not enemies are ignored above.
		if(epGained > 0){
			DisposableSingleton<UIManager>.instance.StartCoroutine(this.ShowEpDropEffect(enemy.position2D));
			this.UpdateEventPointsLabel(epGained);
		}
	}
	
	private IEnumerator ShowEpDropEffect(Vector2 position2D)
	{
		GameObject epDropToShow = null;
		// The effect shown depends on whether frenzy is available at the moment of death.
		if(this.frenzyBarController.isFrenzyAvailable){
			epDropToShow = this.frenzyEpPointsEffect;
		}
		else {
			epDropToShow = this.normalEpPointsEffect;
		}
		
		AsyncResult<PrefabProxy> asyncResult = Singleton<AssetFactory>.instance.LoadAsset(new AssetFactory.AssetFactoryParams() {
			prefabGameObject = epDropToShow,
			parent = DisposableSingleton<MissionController>.instance.particlesContainer,
		});
		// Runs on the UI manager, because this serializable class is not a MonoBehaviour and
		// cannot start coroutines itself.
		yield return DisposableSingleton<UIManager>.instance.StartCoroutine(asyncResult.WaitForCompletition());
		
		asyncResult.value.gameObject.transform.position = VectorUtils.GetEntityPosition3D(position2D);
		
		if(epDropToShow != null)
		{
			EPDropParticlesBehaviour epDropBehaviour = asyncResult.value.Prefab.GetComponent<EPDropParticlesBehaviour>();
			if(epDropBehaviour != null){ epDropBehaviour.Init(); }
		}
	}
	
	private void UpdateEventPointsLabel(string text)
	{		
		foreach(UILabel label in this.eventPointsLabels){
			label.text = text;
		}
	}
	
	private void UpdateEventPointsLabel(int deltaEventPoints)
	{
        // During the special wave, kills neither add points nor refresh the labels.
        if (DisposableSingleton<MiniGameManager>.instance.model.specialWaveId == DisposableSingleton<MissionController>.instance.currentWave.waveDM.id)
        {
            return;
        }
		
		this.eventPoints += deltaEventPoints;
		// The labels show the arena total from MiniGameManager, while listeners receive the local
		// count: an enemy worth 5 on a count of 10 makes it 15 and passes 15 to
		// onEventPointsUpdated.
		UpdateEventPointsLabel(DisposableSingleton<MiniGameManager>.instance.GetTotalEventPointsArena().ToString());

		if (this.onEventPointsUpdated != null) {
			this.onEventPointsUpdated(this.eventPoints);
		}
	}
	
	public void SetEventPointsLabel(int _eventPoints)
	{
		// Overwrites the count rather than adding to it, and the labels show this value instead of
		// the arena total.
		this.eventPoints = _eventPoints;
		UpdateEventPointsLabel(this.eventPoints.ToString());

		if (this.onEventPointsUpdated != null) {
			this.onEventPointsUpdated(this.eventPoints);
		}
	} 
	
	public void DisplayFrenzyIndicator(bool shouldDisplay)
	{
		// The on and off markers are always opposite, while the four edge indicators follow
		// shouldDisplay.
		this.eventPointsFrenzyOn.SetActive(shouldDisplay);
		this.eventPointsFrenzyOff.SetActive(!shouldDisplay);
		
		var visibilityArray = new GameObject[] 
		{
			this.lowerFrenzyIndicator,
			this.upperFrenzyIndicator,
			this.leftFrenzyIndicator,
			this.rightFrenzyIndicator,
		};
			
		foreach(GameObject go in visibilityArray)
		{
			go.SetActive(shouldDisplay);
		}
	}
}
