/// <summary>
/// Funnel event ids for tutorial steps reported outside TutorialState's table. The side choice
/// comes between the second mission's completion (45) and the first gacha (47).
/// </summary>
public static class TutorialAction
{
	public const int Progress = 46;
}
