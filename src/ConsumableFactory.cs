using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds the skills of the consumables used in battle and of the passive items taken into it,
/// and fires those that wait for the start or end of the mission.
/// </summary>
public class ConsumableFactory : DisposableSingleton<ConsumableFactory>
{
	private List<Skill> skills = new List<Skill>();

	/// <summary>
	/// The consumable's skill, cast by the player; its kills count for the consumable.
	/// </summary>
	public Skill CreateConsumable(ConsumableDM consumableDM)
	{
		return CreateSkill(consumableDM.id, consumableDM, consumableDM.skillDM);
	}

	public Skill CreateConsumable(PassiveItemDM passiveItemDM)
	{
		return CreateSkill(passiveItemDM.id, null, passiveItemDM.skillDM);
	}

	/// <summary>
	/// Executes every consumable skill whose trigger is triggerType (mission begin or end).
	/// </summary>
	public void FireConsumables(SkillTriggerType triggerType)
	{
		foreach (Skill skill in skills)
		{
			if (skill != null && skill.datamodel.trigger.skillTriggerType == triggerType)
			{
				skill.Execute();
			}
		}
	}

	private Skill CreateSkill(string name, IInteracterDM interacterDM, SkillDM skillDM)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = transform;
		Skill skill = go.AddComponent<Skill>();
		skill.interacterDM = interacterDM;
		skill.casterTeam = Entity.TEAM.PLAYER;
		skill.Init(skillDM);
		skills.Add(skill);
		return skill;
	}
}
