/// <summary>
/// Rarity of a relic. Travels as an i32; the game reads no particular value, only the number (frame
/// sprites are numbered value + 1) and the rarity table keyed by it.
/// </summary>
public enum RelicRarity
{
}
