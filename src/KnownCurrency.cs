/// <summary>
/// The currencies the client itself knows; their names are the currency ids of the data model
/// and the profile.
/// </summary>
public enum KnownCurrency
{
	softCurrency,
	virtualCoin,
	playingEnergy,
	EPBoost,
}
