/*
 * A tower that targets the adversary in range carrying the fewest statuses from its own active
 * skill. The status ids are gathered from every effect of the active skill and cached on first
 * read; SetDMCoroutine clears the cache after the base reload so the next read rebuilds it from
 * the new data. FindTarget filters the range list, then compares candidates through
 * CountStatusApplied.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SupportTowerEntity : RangeTowerEntity
{
	List<string> _statusIds = null;
	List<string> statusIds
	{
		get
		{
			// If there is no active skill at first read, the empty list stays cached until
			// SetDMCoroutine resets it.
			if (_statusIds == null)
			{
				_statusIds = new List<string>();
				if (activeSkill != null)
				{
					foreach (EffectDM effect in activeSkill.datamodel.effectList)
					{
						_statusIds.AddRange(effect.statusIds);
					}
				}
			}
			return _statusIds;
		}
	}

	protected override IEnumerator SetDMCoroutine()
	{
		yield return StartCoroutine(base.SetDMCoroutine());
		_statusIds = null;
	}

	private int CountStatusApplied(CharacterEntity character)
	{
		// Guards both activeSkill and its effect list.
		if (activeSkill == null || activeSkill.effectList == null)
			return 0;
		// Counts each matching status instance, so two statuses with the same id count as two.
		return character.statusList.FindAll((Status s) => { return statusIds.Contains(s.datamodel.id); }).Count;
	}

	protected override CharacterEntity FindTarget()
	{
		CharacterEntity bestTarget = null;
		// Meaningful only once bestTarget is set.
		int lowestStatusCount = 0;

		for (int i = 0; i < rangeDetector.entitiesInRange.Count; i++)
		{
			CharacterEntity entityInRange = rangeDetector.entitiesInRange[i] as CharacterEntity;

			// Entity either doesn't exist or is invalid
			if (entityInRange == null || entityInRange.deadFlag)
			{
				continue;
			}

			// exclude untargetable
			if (entityInRange.isUntargetable)
			{
				continue;
			}

			// Exclude drones
			if (entityInRange is DroneEntity)
			{
				continue;
			}

			// Exclude allies
			if (!IsAdversary(entityInRange))
			{
				continue;
			}

			// Exclude entities that aren't in the map currently
			if (!entityInRange.IsOnMap())
			{
				continue;
			}

			// Exclude fliers if this tower doesn't attack fliers
			if (!canAttackFliers && entityInRange.isFlier)
			{
				continue;
			}

			// Exclude entities outside the range we can interact
			if (!IsInInteractRange(entityInRange))
			{
				continue;
			}

			// Exclude HQs
			if (entityInRange as EnemyHQEntity != null)
			{
				continue;
			}

			// Example: counts 2 (priority 1), 1 (priority 0), 1 (priority 3) in that order; the
			// second wins on a lower count, then the third wins the tie on higher priority.
			if (bestTarget == null)
			{
				bestTarget = entityInRange;
				lowestStatusCount = CountStatusApplied(bestTarget);
			}
			else
			{
				int statusCount = CountStatusApplied(entityInRange);
				if (statusCount < lowestStatusCount)
				{
					bestTarget = entityInRange;
					lowestStatusCount = statusCount;
				}
				else if (statusCount <= lowestStatusCount)
				{
					// On a tied count the higher targetingPriority wins; on equal priority the
					// earlier entity in the range list stays.
					if (entityInRange.targetingPriority > bestTarget.targetingPriority)
					{
						bestTarget = entityInRange;
						lowestStatusCount = statusCount;
					}
				}
			}
		}

		return bestTarget;
	}
}
