/// <summary>
/// Data of anything that attacks or casts (hero, tower, spawn): its id, and where its kills are
/// counted.
/// </summary>
public interface IInteracterDM
{
	string interacterId { get; }
	void AddKill(string enemyId, bool isSpawn);
}
