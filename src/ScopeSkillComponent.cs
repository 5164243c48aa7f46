/*
 * Base scope with an empty, lazily created entity list that subclasses replace with their own
 * targets.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScopeSkillComponent : SkillComponent
{
    List<Entity> _entityList;
    public virtual List<Entity> entityList {
        get {
            if (_entityList == null) {
                _entityList = new List<Entity>();
            }
            return _entityList;
        }
    }
}
