/*
 * Tracks which post-tutorial steps are completed and persists them as a comma-separated list of
 * step names in key-value storage. Init must run first, since it loads the list the other methods
 * read. CompleteStep saves the whole list again after each new step.
 */
using System.Collections.Generic;

public class PostTutorialState
{
	public enum Step
	{
		GetFirstGachaHero,
		GetSecondGachaHero,
		_PARSE_ERROR
	}

	private const string COMPLETED_STEPS = "COMPLETED_STEPS";

	private static bool skipPostTutorial = false;
	private static KeyValueStorage postTutorialKVS;
	private static List<Step> completedSteps;

	public static void Init()
	{
		postTutorialKVS = KeyValueStorage.Instance(KeyValueStorage.Storage.POST_TUTORIAL);
		LoadCompletedSteps(postTutorialKVS.GetValue<string>(COMPLETED_STEPS));	
	}

	private static void LoadCompletedSteps(string completedStepsString)
	{
		completedSteps = new List<Step>();
		if (string.IsNullOrEmpty(completedStepsString))
		{
			return;
		}

		// Unknown names are dropped, so a stored "GetFirstGachaHero,Foo" loads as just
		// GetFirstGachaHero.
		foreach (string stringValue in completedStepsString.Split(','))
		{	
			Step parsedStep = ParseStep(stringValue);
			if (parsedStep != Step._PARSE_ERROR)
			{
				completedSteps.Add(parsedStep);
			}
		}
	}

	private static Step ParseStep(string step)
	{
		System.Enum parsedValue = ParseUtility.ParseEnum(typeof(Step), step);
		// _PARSE_ERROR marks a value that ParseEnum couldn't turn into a Step.
		return parsedValue == null ? Step._PARSE_ERROR : (Step)parsedValue;
	}

	public static bool IsStepCompleted(Step step)
	{
		if (skipPostTutorial) { return true; }
		if (completedSteps.IndexOf(step) > -1) { return true; }
		return false;
	}

	public static void CompleteStep(Step step)
	{
		// A completed step is never added twice, so the saved list has no duplicates.
		if (IsStepCompleted(step)) { return; }
		completedSteps.Add(step);
		SaveCompletedSteps();
	}

	private static void SaveCompletedSteps()
	{
		var completedStepsList = new List<string>();
		foreach (Step step in completedSteps)
		{
			completedStepsList.Add(step.ToString());
		}

		string completedStepsString = string.Join(",", completedStepsList.ToArray());

		postTutorialKVS.SetValue<string>(COMPLETED_STEPS, completedStepsString);
	}

	/// <summary>
	/// Clears only the stored value; completedSteps in memory keeps its entries until Init reloads
	/// them.
	/// </summary>
	public static void Reset()
	{
		postTutorialKVS.SetValue<string>(COMPLETED_STEPS, string.Empty);
	}
}
