/// <summary>
/// Features the data model can switch on per platform and client version.
/// </summary>
public enum FeatureType
{
	NONE = 0,
	FIRSTWIN = 1,
	FTUP = 2,
	PROMO_CODE = 3,
	GACHA_SALE = 4,
	ENERGY_SALE = 5,
	SOFT_CURRENCY_SALE = 6,
	EVENT_CURRENCY_SALE = 7,
	HERO_FAST_LEVEL_UP_SALE = 8,
	ARENA_EVENT_XP = 9,
	ARENA_PANNING_ANIMATION = 10,
	ARENA_TOWER_CONFIRMATION = 11
}
