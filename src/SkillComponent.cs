/*
 * Base for skill parts, holding the owning skill and an empty Init hook.
 */
using UnityEngine;

public class SkillComponent : MonoBehaviour
{
    public Skill skill;

    public virtual void Init() { }
}
