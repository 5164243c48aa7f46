/// <summary>
/// Difficulty of an event challenge. The values are the difficulty codes the challenge slots and
/// scoring use (2, 3, 4); the challenge board fills its slots in this declaration order.
/// </summary>
public enum ChallengeDifficulty
{
	EASY = 2,
	MEDIUM = 3,
	HARD = 4
}
