/*
 * Passes only entities whose team equals the team chosen in targetTeam.
 */
using UnityEngine;

namespace StatusOnMap
{
	public class StatusOnMapTeamTargetFilter : StatusOnMapTargetFilter
	{
		public Entity.TEAM targetTeam;

		public override bool IsValid (Entity entity)
		{
			return entity.team == targetTeam;
		}
	}
}
