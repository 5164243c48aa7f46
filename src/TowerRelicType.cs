/// <summary>
/// Kind of tower relic, the key of the server-only drop rate table; the game reads no particular value.
/// </summary>
public enum TowerRelicType
{
}
