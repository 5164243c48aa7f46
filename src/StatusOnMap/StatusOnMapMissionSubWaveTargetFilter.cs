/*
 * Accepts an entity when no sub-wave ids are set, or when it is an enemy whose sub-wave id equals
 * any listed id.
 */
using System;
using UnityEngine;

namespace StatusOnMap
{
	public class StatusOnMapMissionSubWaveTargetFilter : StatusOnMapTargetFilter
	{
		public string[] missionSubWaveIds;

		public override bool IsValid (Entity entity)
		{
			if (missionSubWaveIds == null || missionSubWaveIds.Length == 0)
				return true;

			// Non-enemy entities fail once any id is set.
			EnemyEntity enemyEntity = entity as EnemyEntity;
			if (enemyEntity == null)
				return false;

			for (int i = 0; i < missionSubWaveIds.Length; ++i) {
				if (enemyEntity.missionSubWaveId.Equals (missionSubWaveIds [i]))
					return true;
			}
			return false;
		}
	}
}
