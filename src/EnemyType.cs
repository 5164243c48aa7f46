/// <summary>
/// Kind of enemy that a type-attack skill deals different damage to. Sent as its int; the game
/// names no member itself, so the values come only from the data model.
/// </summary>
public enum EnemyType
{
}
