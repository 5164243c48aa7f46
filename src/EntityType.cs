/// <summary>
/// Kind of entity that created another one (for example the caster of a spawn), used to credit
/// kills.
/// </summary>
public enum EntityType
{
	Hero = 0,
	Enemy = 1,
	Tower = 2,
	Debris = 3,
	Consumable = 4,
	HeroSpawn = 5,
	EnemySpawn = 6,
	TowerSpawn = 7,
	ConsumableSpawn = 8
}
