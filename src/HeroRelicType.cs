/// <summary>
/// Kind of hero relic, keying the server's relic drop rates. Sent as its int; the game names no
/// member itself.
/// </summary>
public enum HeroRelicType
{
}
