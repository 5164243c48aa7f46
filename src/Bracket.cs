/// <summary>
/// Event league, from the lowest to the highest. Sent as its int; "Bracket_" + the int is its
/// localization key.
/// </summary>
public enum Bracket
{
	BRONZE = 0,
	SILVER = 1,
	GOLD = 2,
	PLATINUM = 3,
	DIAMOND = 4
}
