/// <summary>
/// Pairs a TowerDM with a level that starts at 1.
/// </summary>
public class TowerInstance
{
	public TowerDM towerDM;
	public int level = 1;
}
