using System.Collections.Generic;

/// <summary>
/// Kills of one attacker (a hero, a tower class or a consumable) in a mission, counted by enemy id:
/// enemies for regular enemies, spawns for spawned units. The Thrift kill records derive from it and
/// send both tables.
/// </summary>
public abstract class KillSummary
{
	public Dictionary<string, int> enemies;

	public Dictionary<string, int> spawns;

	public void AddEnemy(string enemyId)
	{
		Count(this.enemies, enemyId);
	}

	public void AddSpawn(string enemyId)
	{
		Count(this.spawns, enemyId);
	}

	private static void Count(Dictionary<string, int> kills, string enemyId)
	{
		int count;
		kills.TryGetValue(enemyId, out count);
		kills[enemyId] = count + 1;
	}
}
