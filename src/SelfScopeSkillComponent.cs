/*
 * Scopes a skill to its caster alone, returning a new one-element list on each read.
 */
using UnityEngine;
using System.Collections.Generic;

public class SelfScopeSkillComponent : ScopeSkillComponent
{
	public override List<Entity> entityList {
		get {
			List<Entity> entityList = new List<Entity>();
			entityList.Add(skill.interacterEntity);
			return entityList;
		}
	}
}
