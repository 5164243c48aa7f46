/*
 * Places a status area at the centre of the skill's area scope, keyed by the skill's own id and
 * carrying its interacter entity and caster team.
 */
using UnityEngine;

public class ApplyStatusOnLocationEffectSkillComponent : EffectSkillComponent {

    public override void ExcecuteScopeType() {
        CreateStatusOnArea();
    }

    private void CreateStatusOnArea() {
        if (skill.datamodel.scope == null) {
            return;
        }
        AreaScopeSkillComponent areaScope = skill.scope as AreaScopeSkillComponent;
        DisposableSingleton<StatusAreaFactory>.instance.CreateStatus(skill.datamodel.id, skill.interacterEntity, areaScope.center, skill.casterTeam);
    }
}
