/// <summary>
/// What a relic can be equipped on: a hero, a tower class, or either (peripheral).
/// </summary>
public enum RelicType
{
	HERO = 0,
	TOWER = 1,
	PERIPHERIAL = 2
}
