/// <summary>
/// What a reward grants: an amount of a currency, a hero (plain or fully evolved), relics, consumables
/// or a pouch of hard currency.
/// </summary>
public enum RewardType
{
	CURRENCY = 0,
	HERO = 1,
	FULLY_EVOLVED_HERO = 2,
	RELICS = 3,
	CONSUMABLE = 4,
	ASC_POUCH = 5
}
