/*
 * Targets every entity the EntityFactory holds, returned as a new list copy on each call.
 */
using System.Collections.Generic;

public class GlobalScopeSkillComponent : ScopeSkillComponent
{
    public override List<Entity> entityList
    {
        get
        {
            return new List<Entity>(DisposableSingleton<EntityFactory>.instance.entities);
        }
    }
}
