using UnityEngine;

/// <summary>
/// Sits on the map's spot that holds a headquarters (objective missions): once the map is in the
/// battle, the entity factory builds the data model's headquarters of the spot's side there and it
/// occupies the spot.
/// </summary>
public class HeadQuartersLoader : MonoBehaviour
{
	public string headQuartersId;
	public Entity.TEAM team;

	private void Start()
	{
		BuildableSpot spot = GetComponent<BuildableSpot>();
		Vector2 position2D = VectorUtils.GetPosition2D(transform);
		if (team == Entity.TEAM.ENEMY)
		{
			DisposableSingleton<EntityFactory>.instance.CreateEnemyHQ(headQuartersId, position2D, delegate(EnemyHQEntity hq)
			{
				hq.OccupySpot(spot);
			});
		}
		else
		{
			DisposableSingleton<EntityFactory>.instance.CreatePlayerHQ(headQuartersId, position2D, delegate(PlayerHQEntity hq)
			{
				hq.OccupySpot(spot);
			});
		}
	}
}
