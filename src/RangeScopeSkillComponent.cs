using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The entities in the caster's range, as its range detector sees them; the base of the scopes that
/// choose among them.
/// </summary>
public class RangeScopeSkillComponent : ScopeSkillComponent
{
	public override List<Entity> entityList {
		get {
			return new List<Entity>(skill.interacterEntity.rangeDetector.entitiesInRange);
		}
	}
}
