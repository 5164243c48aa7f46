/*
 * Holds the tutorial's global progress as a single static step from an ordered enum. Advance moves
 * one step forward in declaration order. SetTutorialState jumps to a given step, falling back to
 * TutorialStart for an unparseable one. Every change notifies the step handlers and reports the
 * new step. A handler is called once when it subscribes and again on each change, and it stays
 * registered only while it returns true.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TutorialState {
	//do NOT add new steps in the middle of the aprorproate enum. YOU NEED TO ADD YOUR STEP AT THE END OF THE DEFINITION
	public enum Step {
		/// <summary>
		/// _PARSE_ERROR is member 0, which is how SetTutorialState recognizes a failed parse.
		/// Advance steps through this declaration order, so an insertion shifts every later step.
		/// </summary>
		_PARSE_ERROR,

		TutorialStart,
		WelcomeDialog,

		MissionA_TapTowerSlot1,
		MissionA_BuildRangedTower1,
		MissionA_ConfirmBuildRangedTower1,

		MissionA_TapTowerSlot2,
		MissionA_BuildRangedTower2,
		MissionA_ConfirmBuildRangedTower2,

		MissionA_TapFirstWave,
		MissionA_ConfirmTapFirstWave,

		MissionA_FirstWave,
		
		MissionA_SelectRangeTower1,

		MissionA_SellRangeTower,
		MissionA_ConfirmSellRangeTower,

		MissionA_TapTowerSlot3,
		MissionA_BuildMeleeTower,
		MissionA_ConfirmBuildMeleeTower,


		MissionA_StartSecondWave,
		MissionA_SecondWaveFinishedSpawning,
		MissionA_ThirdWave,

		MissionA_UseSupportCard,
		MissionA_ConfirmUseSupportCard,

		MissionA_WaitForEnemiesToDie,

		MissionA_MissionComplete,
		MissionA_TransitionOut,

		MissionB_Begin, 

		MissionB_PrepareDefenses,
		MissionB_TapFirstWave,
		MissionB_ConfirmTapFirstWave,
		MissionB_FirstWave,	

		MissionB_SpawnHero,
		MissionB_SelectHero,
		MissionB_MoveHero,

		MissionB_SecondWave,
		MissionB_PointSkillBar,
		MissionB_ActivateSkill,
		MissionB_SecondWaveFinish,

		MissionB_SpawnMoreHeroes,

		NameCreation,	
		TutorialDone,
	}
	
	/// <summary>
	/// Holds an entry for every Step. Several steps map to -1.
	/// </summary>
	public static Dictionary<Step, int> eventIds = new Dictionary<Step, int>() {
		{ Step._PARSE_ERROR, -1 },
		{ Step.TutorialStart, -1 },
		{ Step.WelcomeDialog, -1 },
		{ Step.MissionA_TapTowerSlot1, 3 },
		{ Step.MissionA_BuildRangedTower1, 4 },
		{ Step.MissionA_ConfirmBuildRangedTower1, 5 },
		{ Step.MissionA_TapTowerSlot2, 6 },
		{ Step.MissionA_BuildRangedTower2, 7 },
		{ Step.MissionA_ConfirmBuildRangedTower2, 8 },
		{ Step.MissionA_TapFirstWave, 9 },
		{ Step.MissionA_ConfirmTapFirstWave, 10 },
		{ Step.MissionA_FirstWave, 11 },
		{ Step.MissionA_SelectRangeTower1, 12 },
		{ Step.MissionA_SellRangeTower, 13 },
		{ Step.MissionA_ConfirmSellRangeTower, 14 },
		{ Step.MissionA_TapTowerSlot3, 15 },
		{ Step.MissionA_BuildMeleeTower, 16 },
		{ Step.MissionA_ConfirmBuildMeleeTower, 17 },
		{ Step.MissionA_StartSecondWave, 21 },
		{ Step.MissionA_SecondWaveFinishedSpawning, 22 },
		{ Step.MissionA_ThirdWave, 23 },
		{ Step.MissionA_UseSupportCard, -1 },
		{ Step.MissionA_ConfirmUseSupportCard, 25 },
		{ Step.MissionA_WaitForEnemiesToDie, 26 },
		{ Step.MissionA_MissionComplete, 27 },
		{ Step.MissionA_TransitionOut, 28 },
		{ Step.MissionB_Begin, 30 },
		{ Step.MissionB_PrepareDefenses, -1 },
		{ Step.MissionB_TapFirstWave, -1 },
		{ Step.MissionB_ConfirmTapFirstWave, -1 },
		{ Step.MissionB_FirstWave, -1 },
		{ Step.MissionB_SpawnHero, 35 },
		{ Step.MissionB_SelectHero, -1 },
		{ Step.MissionB_MoveHero, 38 },
		{ Step.MissionB_SecondWave, 39 },
		{ Step.MissionB_PointSkillBar, 40 },
		{ Step.MissionB_ActivateSkill, 41 },
		{ Step.MissionB_SecondWaveFinish, 42 },
		{ Step.MissionB_SpawnMoreHeroes, 43 },
		{ Step.NameCreation, -1 },
		{ Step.TutorialDone, -1 }
	};
	
	/// <summary>
	/// Returning false from a handler unregisters it.
	/// </summary>
	public delegate bool StepChangedHandler(Step newStep);
	private static List<StepChangedHandler> stepHandlers = new List<StepChangedHandler>();
	public static event StepChangedHandler StepChanged {
		add {
			// The handler is called at once with the current step. If it returns false it is never
			// stored, so a handler whose work is already done drops out immediately.
			if(value(currentStep))
				stepHandlers.Add(value);
		}
		remove { stepHandlers.Remove(value); }
	}
		
	/// <summary>
	/// Starts at TutorialDone, so IsDone stays true until Init runs.
	/// </summary>
	private static Step _currentStep = Step.TutorialDone;
	public static Step currentStep { get { return _currentStep; } set { _currentStep = value; } }
	
	public delegate bool MessageHandler(string message);
	private static List<MessageHandler> messageHandlers = new List<MessageHandler>();
	public static event MessageHandler MessageReceived {
		add        { messageHandlers.Add(value); }
		remove     { messageHandlers.Remove(value); }
	}

	private static bool skipTutorial = false;
		
	public static bool IsDone { get {
		// The skip flag makes the tutorial count as done whatever step is stored.
		return currentStep == Step.TutorialDone || skipTutorial;
	} }

	public static void Init() {
		skipTutorial = AppConfig.skipTutorial;

		if(Singleton<UserProfileManager>.instance.userProfile.basicUserData.tutorialEnded || skipTutorial) {
			// Set directly, so no step handlers run and nothing is reported.
			_currentStep = Step.TutorialDone;
		} else {
				// Differs from the initial TutorialDone, so handlers are notified of
				// TutorialStart.
				SetTutorialState(Step.TutorialStart);
		}
	}

	static Step[] checkPoints = { 
	};
	private static void OnStateChanged() {
		// Iterating backwards lets RemoveAt drop a handler without skipping the one after it.
		for(int i=stepHandlers.Count-1; i>-1; i--) {
			StepChangedHandler handler = stepHandlers[i];
			if(!handler(currentStep))
				stepHandlers.RemoveAt(i);
		}

		Reporting.TutorialStep(currentStep);

		// Logs when the new step is one of the checkPoints entries.
		for(int i=0; i<checkPoints.Length; i++) {
			if( currentStep == checkPoints[i]) {
				Log.Warning("Saving tutorial progress at: " + currentStep);
				break;
			}
		}
	}
	
	// here because params are annoying.
	private static void SetTutorialState(string step) {
		Log.Debug("Set Tutorial State to: " + step);
		// An empty or null name starts from the beginning. Any other name is parsed, and an
		// unknown one becomes _PARSE_ERROR, which the overload below replaces.
		if(string.IsNullOrEmpty(step)) {
			SetTutorialState(Step.TutorialStart);
		} else {
			SetTutorialState(ParseStep(step));
		}
	}
	
	public static void SetTutorialState(Step step) {
		Step oldStep = _currentStep;
		
		// Zero is _PARSE_ERROR, which is replaced by TutorialStart.
		if(step == 0) {
			step = Step.TutorialStart;
			Log.Warning("Unknown tutorial step given: {0}, defaulting to: {1}", step, currentStep);
		}
		
		// Setting the current step again does nothing, so handlers and reporting run only on a
		// real change.
		if(step == oldStep) return;
		
		_currentStep = step;
		
		OnStateChanged();
	}
	
	public static void Advance() {
		// TutorialDone is the last member, so this guard keeps the step from running past the end.
		if(currentStep == Step.TutorialDone) return;
		Log.Debug("=========================================================");
		Log.Debug("Tutorial Advance: old currentStep: " + currentStep.ToString());
		// Moves to the next enum value. For example, MissionA_TransitionOut advances to
		// MissionB_Begin.
		currentStep = currentStep + 1;
		Log.Debug("Tutorial Advance: new currentStep: " + currentStep.ToString());

		OnStateChanged();
	}
	
	public static Step ParseStep(string step) {
		Enum o = ParseUtility.ParseEnum(typeof(Step), step);
		// A null parse result maps to _PARSE_ERROR, which IsValidStep treats as invalid.
		return o == null ? Step._PARSE_ERROR : (Step)o;
	}
	
	public static bool IsValidStep(string step) {
		return ParseStep(step) != Step._PARSE_ERROR;
	}
}
