/*
 * Targets at most one entity: the caster's current target character unless ignoreInteracterEntity
 * is set, otherwise the target character carried by the skill parameters. With neither available,
 * entityList is empty.
 */
using System.Collections.Generic;
public class LastScopeSkillComponent : ScopeSkillComponent
{
    public bool ignoreInteracterEntity { get; set; }

    void Awake()
    {
        // Awake clears the flag, so it must be set after Awake to take effect.
        ignoreInteracterEntity = false;
    }

    public override List<Entity> entityList
    {
        get
        {

            List<Entity> tmp_List = new List<Entity>();

            if (!ignoreInteracterEntity && skill.interacterEntity != null && skill.interacterEntity.targetCharacter != null)
            {
                tmp_List.Add(skill.interacterEntity.targetCharacter);
            }
            else if (skill.skillParams != null && skill.skillParams.GetTargetCharacter() != null)
            {
                tmp_List.Add(skill.skillParams.GetTargetCharacter());
            }
            return tmp_List;

        }
    }
}
