/// <summary>
/// Kind of power-up an arena booster spot grants.
/// </summary>
public enum ArenaPowerUpType
{
	Time = 0
}
