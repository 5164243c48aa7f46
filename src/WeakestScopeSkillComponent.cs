/*
 * Narrows the in-range entities to the single character with the lowest normalized health that
 * passes the team filter, or to an empty list. On a tie the first one found is kept, because the
 * comparison is strict.
 */
using UnityEngine;
using System.Collections.Generic;

public sealed class WeakestScopeSkillComponent : RangeScopeSkillComponent
{
	public override List<Entity> entityList {
		get {
			List<Entity> inRangeEntityList = base.entityList;
			List<Entity> weakestEntityList = new List<Entity>();
			CharacterEntity weakestCharacter = null;
			// Starting at infinity lets the first valid character become the candidate.
			float minimumHpNormalized = float.PositiveInfinity;
			foreach(Entity entity in inRangeEntityList) {
				if (!IsValidTarget(entity)) {
					continue;
				}
                CharacterEntity targetCharacter = entity as CharacterEntity;
                if (targetCharacter.currentHpNormalized < minimumHpNormalized) {
					minimumHpNormalized = targetCharacter.currentHpNormalized;
					weakestCharacter = targetCharacter;
				}
			}
			if (weakestCharacter == null) {
				Log.Warning(this, "EMPTY");
				return weakestEntityList;
			}
			Log.Debug(this, "{0}", weakestCharacter);
			weakestEntityList.Add(weakestCharacter);
			return weakestEntityList;
		}
	}

	private bool IsValidTarget(Entity entity) {
		if (!(entity is CharacterEntity)) {
			return false;
		}

		// ALL accepts any character, ANY and SELF_TEAM reject adversaries of the caster,
		// OPPOSITE_TEAM rejects non-adversaries, and any other value accepts.
		if (skill.datamodel.scope.skillScopeTeam == SkillScopeTeam.ALL) {
			return true;
		}
		if (skill.datamodel.scope.skillScopeTeam == SkillScopeTeam.ANY || skill.datamodel.scope.skillScopeTeam == SkillScopeTeam.SELF_TEAM) {
            if (InteracterEntity.IsAdversary(skill.casterTeam, entity.team)) {
                return false;
            }
        }
		if (skill.datamodel.scope.skillScopeTeam == SkillScopeTeam.OPPOSITE_TEAM) {
            if (!InteracterEntity.IsAdversary(skill.casterTeam, entity.team)) {
                return false;
            }
        }

        return true;
    }
}
