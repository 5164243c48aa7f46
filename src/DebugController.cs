/*
 * Builds a scrollable menu of developer actions once initialization reaches the OnlineReady state.
 * Start fills buttonsData, ConfigureTable gives the row count to the table, and ConfigureInstance
 * binds each row's DebugItem label and click action by index. Most actions send a debug request
 * through the SessionManager singleton, then write either the callback's error message or a fixed
 * success text to statusLabel. The other actions flip public static flags, reset local tutorial
 * state, drive asset bundle manager debug calls or call the Game Center controller. buttonsData
 * must be fully filled before ConfigureTable runs, because the table is sized from its count.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using System.Linq;
using UnityEngine;

public class DebugController : SceneController 
{
	//
	//	STRUCTS
	//	==========================================================================================

	public class ButtonData
	{
		public string text;
		public Action function;
	}

	public delegate void StatusUpdateProc(string message);

	//
	//	PROPERTIES
	//	==========================================================================================

	public UILabel statusLabel;
	public UILabel diagsLabel;
	
	public ScrollableList table;

	/// <summary>
	/// Created and filled only inside the OnlineReady callback in Start, so it stays null until
	/// initialization reaches that state.
	/// </summary>
	private List<ButtonData> buttonsData;

	//AssetBundleManager commands
	protected string ClearBundleCache = "Clear Asset Bundle Cache\nRemoves all cached asset bundles from the local file system.";
	protected string SortClearBundleCache = "z_bundles0";
	protected string UpdateBundleFilenameHash = "Invalidate Asset Bundle Hash\nRenames asset bundles with a different hash.";
	protected string SortUpdateBundleFilenameHash = "z_bundles1";
	protected string TriggerDataModelChanged = "Trigger Data Model Changed\nSimulate a data model change on the asset bundle manager.";
	protected string SortTriggerDataModelChanged = "z_bundles2";
	protected string RunAssetBundleTests = "Run AssetBundle Tests\nRuns a series of tests on the asset bundle manager.";
	protected string SortRunAssetBundleTests = "z_bundles3";


	/// <summary>
	/// These flags are static, so a value set from this menu outlives this scene instance and holds
	/// for the rest of the run.
	/// </summary>
	public static bool areMiniGameAreaAttackHelpersActive;
	public static bool areMiniGameDamageNotifiersActive;
	public static bool showMinigameLevelId;
	public static bool USE_CHAMPIONS_ALTERNATE_CONTROLS;

	/// <summary>
	/// Set while the asset bundle tests run, so a second tap is ignored until the test callback
	/// reports Error or Finished.
	/// </summary>
	private bool runningTests;

	#region Properties
	
	public static bool SHOW_ERROR_WHEN_FINDING_NOT_LOCALIZED_STRING;
	#endregion

	
	//
	//	METHODS
	//	==========================================================================================

	private void Start()
	{
		// All setup is deferred to this callback, so neither the list nor the table contents exist
		// until OnlineReady is reached.
		Singleton<InitializationManager>.instance.ExecuteOnState(InitializationManager.State.OnlineReady, () => 
		{
			// Menu order follows insertion order here, so moving an Add call moves its row in the
			// table.
			buttonsData = new List<ButtonData>();
			buttonsData.Add(new ButtonData{text = "Give SoftCurrency", function = GiveSoftCurrency});
			buttonsData.Add(new ButtonData{text = "Give Energy", function = GiveEnergy});
			buttonsData.Add(new ButtonData{text = "Give All Heroes", function = GiveAllHeroes});
			buttonsData.Add(new ButtonData{text = "Level up heroes", function = LevelUpHeroes});
			buttonsData.Add(new ButtonData{text = "Fully evolve heroes", function = FullyEvolveHeroes});
			buttonsData.Add(new ButtonData{text = "Level down heroes", function = LevelDownHeroes});
			buttonsData.Add(new ButtonData{text = "Give All Rellics", function = GiveAllRelics});
			buttonsData.Add(new ButtonData{text = "Give All Consumables", function = GiveAllConsumables});
			buttonsData.Add(new ButtonData{text = "Unlock Hero Slot", function = UnlockHeroSlot});
			buttonsData.Add(new ButtonData{text = "Unlock All Missions", function = UnlockAllMissions});
			buttonsData.Add(new ButtonData{text = "Add all enemies", function = AllEnemies});
			buttonsData.Add(new ButtonData{text = "Increase tower level", function = GiveTowerLevel});
			buttonsData.Add(new ButtonData{text = "Give 100 ASC", function = GiveASC});
			buttonsData.Add(new ButtonData{text = "Give Tokens", function = GiveTokens});

			// Debug Buttons
			buttonsData.Add(new ButtonData{text = "Give 1000 rank poins", function = Give1000RankPoints});
			buttonsData.Add(new ButtonData{text = "Reset PreTutorial", function = ResetPreTutorial});
			buttonsData.Add(new ButtonData{text = "Reset Annoying Popups", function = ResetPostTutorialState});
			buttonsData.Add(new ButtonData{text = "Hide FPS", function = HideFPS});
			buttonsData.Add(new ButtonData{text = "Enable MiniGame AreaAttack Helpers", function = TogleEnableMiniGameAreaAttackHelpers});
			buttonsData.Add(new ButtonData{text = "Enable MiniGame Damage Notifiers", function = TogleEnableMiniGameDamageNotifiers});
			buttonsData.Add(new ButtonData{text = "Minigame Show levelId", function = ShowMinigameLevelId});
			buttonsData.Add(new ButtonData{text = "Use Heroes Alternate Controls", function = UseHeroesAlternateControls});
			buttonsData.Add(new ButtonData { text = "Show Error on Not Localized Text", function = ShowErrorOnNotLocalizedText});
			// The event buttons depend on whether an event is current at the moment this runs; the
			// list is built only here, so an event that starts later adds no buttons while this
			// scene stays open.
			if(Singleton<SWTDEventManager>.instance.currentEvent != null)
			{
				buttonsData.Add(new ButtonData{text = "Give Event Tickets", function = GiveEventCurrency});
				buttonsData.Add(new ButtonData{text = "Give EP Boost", function = GiveEPBoostCurrency});
			}
			
			// Add Game Center Debug Buttons
			if (Singleton<GameCenterController>.instance.IsGameCenterEnabled())
			{
				buttonsData.Add(new ButtonData{text = "Open Game Center", function = ShowGameCenterScore});
				buttonsData.Add(new ButtonData{text = "Add Game Center Score +5", function = AddGameCenterScore});
				buttonsData.Add(new ButtonData{text = "Reset Game Center Score", function = ResetGameCenterScore});
				buttonsData.Add(new ButtonData{text = "Game Center Score to 0", function = RemoveGameCenterScore});
			}

			// Must follow every Add call, since the table takes buttonsData.Count at this point.
			ConfigureTable();

			// Create a mockup scene model since we don't come from another scene.
			if(sceneModel == null)
			{
				SceneTransitionManager.ReplaceCurrentSceneModel(new SceneModel());
			}
		});
	}

	protected void ConfigureTable()
	{
		// Registered before the reload, so every row the table configures from here on gets its
		// label and action.
		table.SetConfigureInstanceDelegate(ConfigureInstance);
		table.ReloadData(buttonsData.Count);

		table.GotoTop();
	}

	/// <summary>
	/// i indexes buttonsData directly with no bounds check, so the table's row count must equal
	/// buttonsData.Count as ReloadData set it. The row must carry a DebugItem component, or the
	/// label assignment fails on a null item.
	/// </summary>
	protected void ConfigureInstance(Transform row, int i)
	{
		// Configure
		DebugItem item = row.GetComponent<DebugItem>();
		item.titleLabel.text = buttonsData[i].text;
		item.onClickAction = buttonsData[i].function;
	}
	
	/// <summary>
	/// The request runs asynchronously and statusLabel is written only in the callback: err's
	/// message when err is non-null, otherwise a fixed success text. The SessionManager actions
	/// below follow the same pattern.
	/// </summary>
	private void GiveEnergy()
	{
		Singleton<SessionManager>.instance.DebugGiveEnergy((err, response) => 
		{
			if(err != null)
			{
				statusLabel.text = err.message;
			}
			else
			{
				statusLabel.text = "Energy refilled!";
			}
		});
	}
	
	private void GiveAllHeroes()
	{
		Singleton<SessionManager>.instance.DebugGiveAllHeroes((err, response) => 
		{
			if(err != null)
			{
				statusLabel.text = err.message;
			}
			else
			{
				statusLabel.text = "All heroes done!";
			}
		});
	}
	
	private void LevelUpHeroes()
	{
		Singleton<SessionManager>.instance.DebugLevelUpHeroes((err, response) => 
		{
			if(err != null)
			{
				statusLabel.text = err.message;
			}
			else
			{
				statusLabel.text = "All heroes leveled up!";
			}
		});
	}

	private void FullyEvolveHeroes()
	{
		Singleton<SessionManager>.instance.DebugFullyEvolveHeroes((err, response) => 
		{
			if(err != null)
			{
				statusLabel.text = err.message;
			}
			else
			{
				statusLabel.text = "All heroes fully evolved!";
			}
		});
	}
	
	private void LevelDownHeroes()
	{
		Singleton<SessionManager>.instance.DebugLevelDownHeroes((err, response) => 
		{
			if(err != null)
			{
				statusLabel.text = err.message;
			}
			else
			{
				statusLabel.text = "All heroes leveled down!";
			}
		});
	}
	
	private void GiveSoftCurrency()
	{
		Singleton<SessionManager>.instance.DebugGiveSoftCurrency((err, response) => 
		{
			if(err != null)
			{
				statusLabel.text = err.message;
			}
			else
			{
				statusLabel.text = "Soft Currency ready!";
			}
		});
	}
	
	private void GiveEventCurrency()
	{
		Singleton<SessionManager>.instance.DebugGiveEventCurrency((err, response) => 
		{
			if(err != null)
			{
				statusLabel.text = err.message;
			}
			else
			{
				statusLabel.text = "Tickets ready!";
			}
		});
	}

	private void GiveEPBoostCurrency()
	{
		Singleton<SessionManager>.instance.DebugGiveEPBoostCurrency((err, response) => 
		{
			if(err != null)
			{
				statusLabel.text = err.message;
			}
			else
			{
				statusLabel.text = "EP Boost Given!";
			}
		});
	}
	
	private void GiveAllRelics()
	{
		Singleton<SessionManager>.instance.DebugGiveAllRelics((err, response) => 
		{
			if(err != null)
			{
				statusLabel.text = err.message;
			}
			else
			{
				statusLabel.text = "Relics ready!";
			}
		});
	}
	
	private void GiveAllConsumables()
	{
		Singleton<SessionManager>.instance.DebugGiveAllConsumables((err, response) => 
		{
			if(err != null)
			{
				statusLabel.text = err.message;
			}
			else
			{
				statusLabel.text = "Consumables ready!";
			}
		});
	}
	
	private void UnlockHeroSlot()
	{
		Singleton<SessionManager>.instance.DebugUnlockHeroSlot((err, response) => 
		{
			if(err != null)
			{
				statusLabel.text = err.message;
			}
			else
			{
				statusLabel.text = "Hero slot unlocked!";
			}
		});
	}

	private void UnlockAllMissions()
	{
		Singleton<SessionManager>.instance.DebugUnlockAllMission((err, response) => 
		{
			if(err != null)
			{
				statusLabel.text = err.message;
			}
			else
			{
				statusLabel.text = "Missions unlocked!";
			}
		});
	}
	
	private void AllEnemies()
	{
		Singleton<SessionManager>.instance.DebugGiveAllEnemies((err, response) => 
		{
			if(err != null)
			{
				statusLabel.text = err.message;
			}
			else
			{
				statusLabel.text = "All enemies are seen!!";
			}
		});
	}
	

	/// <summary>
	/// Requests 100 ASC. On success the label is not set at once; GiveASCCoroutine sets it once the
	/// hard currency refresh has completed.
	/// </summary>
	private void GiveASC()
	{
		Singleton<SessionManager>.instance.DebugGiveASC(100, (err,response) => {
			if(err != null) {
				statusLabel.text = err.message;
			}
			else {
				StartCoroutine(GiveASCCoroutine());
			}
		});
	}
	
	
	/// <summary>
	/// Waits for IAPManager.UpdateHardCurrency to finish before the success text is shown. It runs
	/// on this MonoBehaviour, so destroying this object stops it and the text is never set.
	/// </summary>
	private IEnumerator GiveASCCoroutine()
	{
		yield return StartCoroutine(Singleton<IAPManager>.instance.UpdateHardCurrency());
		statusLabel.text = "Received 100 ASC!";
	}


	private void GiveTokens()
	{
		Singleton<SessionManager>.instance.DebugGiveTokens((err, response) => 
		{
			if(err != null)
			{
				statusLabel.text = err.message;
			}
			else
			{
				statusLabel.text = "Tokens ready!";
			}
		});
	}


	/// <summary>
	/// The callback writes the same text whatever error or response comes back.
	/// </summary>
	private void Give1000RankPoints() {
		Singleton<SessionManager>.instance.DebugGiveRankPoints (1000, (error, response) => {
			statusLabel.text = "1000 Rank points added!";
		});
	}
	

	
	/// <summary>
	/// Clears local post-tutorial data synchronously, with no server call; ResetPreTutorial calls
	/// it too.
	/// </summary>
	private void ResetPostTutorialState()
	{
		PostTutorialState.Reset();
		statusLabel.text = "PostTutorial data Deleted";
	}

	/// <summary>
	/// Order: a server reset request, then a local post-tutorial reset, then a popup whose OK
	/// handler deletes local files and quits. The callback ignores e and r, so the local steps run
	/// even when the request reports an error.
	/// </summary>
	private void ResetPreTutorial()
	{
		
		Singleton<SessionManager>.instance.DebugResetPreTutorial((Error e, DefaultResponse r)=>{		

			ResetPostTutorialState();
			statusLabel.text = "Pre Tutorial data Deleted";
		
			PopupManager.ShowPopup(PopupDataModel.Ok(
				"Logout Complete!", 
				"The game will close now.", 
				()=>{
					//remove all files in the persistent data directory
					foreach(string file in Directory.GetFiles(UnityEngine.Application.persistentDataPath))
					{
						// Each delete has its own try block, so a failure skips only that file and
						// the loop goes on. Directory.GetFiles is not recursive, so only top-level
						// files are removed and subdirectories are kept.
						try
						{
							File.Delete(file);
						}
						catch(Exception)
						{
						}
					}
					// Close app
					QuitUtility.Quit();
				}, SceneRegistry.PopUpScene));
		});
	}

	/// <summary>
	/// Acts only on the first FPS object found, by deactivating its guiText's GameObject; nothing
	/// happens when no FPS exists.
	/// </summary>
	private void HideFPS()
	{
		FPS fps = FindObjectOfType<FPS>();
		if(fps != null)
		{
			fps.guiText.gameObject.SetActive(false);
		}
	}
	
	private void GiveTowerLevel()
	{
		Singleton<SessionManager>.instance.DebugUpgradeTowers((err, response) => 
		{
			if(err != null)
			{
				statusLabel.text = err.message;
			}
			else
			{
				statusLabel.text = "Tower upgraded 1 level!";
			}
		});
	}
	
	/// <summary>
	/// Each of the asset bundle handlers calls AssetBundleManager synchronously and sets the label
	/// before and after. If the call throws, the label keeps its "Calling..." text.
	/// </summary>
	protected void OnClearBundleCacheButton()
	{
		Log.Debug ("OnClearBundleCacheButton");
		statusLabel.text = "Calling ClearBundleCache...";
		Singleton<AssetBundleManager>.instance.DebugClearBundleCache();
		statusLabel.text = "ClearBundleCache complete.";
	}
	
	protected void OnUpdateBundleFilenameHashButton()
	{
		Log.Debug ("OnUpdateBundleFilenameHashButton");
		statusLabel.text = "Calling UpdateBundleFilenameHash...";
		Singleton<AssetBundleManager>.instance.DebugUpdateBundleFilenameHash();
		statusLabel.text = "UpdateBundleFilenameHash complete.";
	}
	
	protected void OnTriggerDataModelChangedButton()
	{
		Log.Debug ("OnTriggerDataModelChangedButton");
		statusLabel.text = "Calling TriggerDataModelChanged...";
		Singleton<AssetBundleManager>.instance.DebugOnDataModelChanged();
		statusLabel.text = "TriggerDataModelChanged complete.";
	}
	
	protected void OnRunAssetBundleTestsButton()
	{
		Log.Debug ("SortRunAssetBundleTestsButton");
		
		//Don't allow running this function while tests are still running
		if (runningTests) {
			return;
		}
		
		runningTests = true;
		statusLabel.text = "Calling RunAssetBundleTests...";
		
		// The callback may fire many times with progress messages, each replacing the label. Only
		// an Error or Finished status clears runningTests, so any other final status leaves later
		// taps ignored.
		AssetBundleManager.TestCallback cb = delegate(AssetBundleManager.TestStatus status, string message) {
			Log.Debug("TestOutput: {0}", message);
			statusLabel.text = message;
			if (status == AssetBundleManager.TestStatus.Error || status == AssetBundleManager.TestStatus.Finished) {
				runningTests = false;
			}
		};
		
		Singleton<AssetBundleManager>.instance.DebugRunTests(cb);
	}

	private void TogleEnableMiniGameAreaAttackHelpers()
	{
		// Flips the flag and reports its new state; the {0} slot is empty when the flag is true
		// and "in " when it is false.
		areMiniGameAreaAttackHelpersActive = !areMiniGameAreaAttackHelpersActive;
		statusLabel.text = string.Format("MiniGame Area Attack Helpers are now {0}active", areMiniGameAreaAttackHelpersActive ? string.Empty : "in ");
	}

	private void TogleEnableMiniGameDamageNotifiers()
	{
		areMiniGameDamageNotifiersActive = !areMiniGameDamageNotifiersActive;
		statusLabel.text = string.Format("MiniGame DamageNotifiers are now {0}active", areMiniGameDamageNotifiersActive ? string.Empty : "in ");
	}

	private void ShowMinigameLevelId()
	{
		showMinigameLevelId = !showMinigameLevelId;
		statusLabel.text = "Showing Level ID in minigame!!";
	}

	private void UseHeroesAlternateControls()
	{
		// Flips the flag and shows which control scheme is now selected.
		USE_CHAMPIONS_ALTERNATE_CONTROLS = !USE_CHAMPIONS_ALTERNATE_CONTROLS;
		statusLabel.text = USE_CHAMPIONS_ALTERNATE_CONTROLS ? "USING ALTERNATE CONTROLS" : "USING REGULAR CONTROLS";
	}
	
	private void ShowErrorOnNotLocalizedText()
	{
		SHOW_ERROR_WHEN_FINDING_NOT_LOCALIZED_STRING = !SHOW_ERROR_WHEN_FINDING_NOT_LOCALIZED_STRING;
		statusLabel.text = SHOW_ERROR_WHEN_FINDING_NOT_LOCALIZED_STRING ? "SHOWING ERRORS " : "NOT SHOWING ERRORS";
	}
	
	private void ShowGameCenterScore()
	{
		Singleton<GameCenterController>.instance.ShowLeaderboardUI(false);
		statusLabel.text = "Game Center showing score";
	}

	private void AddGameCenterScore()
	{
		// Adds 5 to the mission leaderboard score and shows the returned success flag.
		Singleton<GameCenterController>.instance.AddScoreToMissionLeaderboard(5L, (success) =>
		{
			statusLabel.text = "Game Center Score +5, success: " + success;
		});
	}
	
	private void ResetGameCenterScore()
	{
		Singleton<GameCenterController>.instance.UpdateScoreToMissionLeaderboard((success) =>
		{
			statusLabel.text = "Game Center Reset Score, success: " + success;
		});
	}
	
	private void RemoveGameCenterScore()
	{
		// Reports an explicit score of 0, whereas ResetGameCenterScore passes no score value.
		Singleton<GameCenterController>.instance.ReportScoreToMissionLeaderboard(0L, (success) =>
		{
			statusLabel.text = "Game Center Score zero, success: " + success;
		});
	}
}
