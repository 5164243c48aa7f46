/// <summary>
/// Class of a player used by the server to group players; the key of a server-only table. The game
/// reads no particular value.
/// </summary>
public enum UserClassification
{
}
