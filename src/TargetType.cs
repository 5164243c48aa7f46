/// <summary>
/// What an achievement counts towards. Travels as an i32 in the achievement records; the game reads no
/// particular value.
/// </summary>
public enum TargetType
{
}
