using UnityEngine;

/// <summary>
/// Acts only as a common base type for range-based scopes and adds no behaviour of its own.
/// </summary>
public class RangeScopeSkillComponent : ScopeSkillComponent
{
}
