/*
 * Answers whether fast level-up sales apply, reading the fast level-up tables in
 * ClientDataModel.current. Steps carry a 1-based order and are looked up in each hero's multiplier
 * array at order minus 1. A step counts as on sale when its sale multiplier is below 1 and, for
 * owned hero instances, when it still fits under the hero's actual level cap. The cost helpers
 * combine the base and sale multipliers and turn the sale multiplier into a percentage saved.
 */
using UnityEngine;

using System.Collections.Generic;
using System.Linq;

public class HeroLevelUpSaleUtils
{
	/// <summary>
	/// Return a list off all FastLevelUpStepsDM steps.
	/// </summary>
	public static List<FastLevelUpStepsDM> GetAllHeroLevelUpSteps()
	{
		return ClientDataModel.current.fastLevelUpStepsDM
			.Select(s => s.Value)
			.ToList();
	}

	public static List<FastLevelUpBaseCostDM> GetAllLevelUpBaseCosts()
	{
		return ClientDataModel.current.fastLevelUpBaseCostDM
			.Select(s => s.Value)
			.ToList();
	}

	/// <summary>
	/// Matches order minus 1, so stepIndex 0 finds the step with order 1; null when none matches.
	/// </summary>
	public static FastLevelUpStepsDM GetStepByIndex(int stepIndex)
	{
		return ClientDataModel.current.fastLevelUpStepsDM
			.Where( c => c.Value.order - 1 == stepIndex )
			.Select( c => c.Value )
			.FirstOrDefault();
	}

	public static bool ExistSaleForAnyOwnedHero()
	{
		return ExistSaleForAnyOwnedHero(UserProfileManager.instance.userProfile.currentSide);
	}

	/// <summary>
	/// Only heroes whose template belongs to the given side are checked; returns true as soon as
	/// one has a usable sale step.
	/// </summary>
	public static bool ExistSaleForAnyOwnedHero(ForceSide side)
	{
		UserProfile profile = UserProfileManager.instance.userProfile;
		List<HeroInstance> ownedHeroes = profile.heroes
			.Where(w => w.Value.heroDM.forceSide == side)
			.Select(s => s.Value)
			.ToList();

		if (ownedHeroes == null || ownedHeroes.Count == 0)
		{
			return false;
		}

		//'optimized' for loop - http://stackoverflow.com/questions/14336550/speed-of-for-loop-vs-foreach-loop
		for (int i = 0, j = ownedHeroes.Count; i < j; i++)
		{
			if(HasAnyFastLevelUpSale(ownedHeroes[i]))
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Takes a profile hero instance id, while the HeroInstance overload below checks sales under
	/// the hero's heroId.
	/// </summary>
	public static bool HasAnyFastLevelUpSale(string heroInstanceId)
	{
		HeroInstance hero = UserProfileManager.instance.userProfile.heroes.TryGetValue(heroInstanceId);
		if (hero == null)
		{
			Log.Warning("HasAnyFastLevelUpSale -> hero instance id {0} doesn't exists ... returning false", heroInstanceId);
			return false;
		}

		return HasAnyFastLevelUpSale(hero);
	}

	/// <summary>
	/// A step counts only if the hero can still use it and its sale exists; e.g. order 2 is checked
	/// at index 1 of the hero's multipliers.
	/// </summary>
	public static bool HasAnyFastLevelUpSale(HeroInstance hero)
	{
		List<FastLevelUpStepsDM> steps = GetAllHeroLevelUpSteps();

		//'optimized' for loop - http://stackoverflow.com/questions/14336550/speed-of-for-loop-vs-foreach-loop
		for (int i = 0, j = steps.Count; i < j; i++)
		{
			if(!IsAbleToUseStep(hero, steps[i]))
			{
				continue;
			}

			if(!HasFastLevelUpSale(hero.heroId, steps[i].order - 1))
			{
				continue;
			}

			return true;
		}

		return false;
	}

	public static bool IsAbleToUseStep(HeroInstance hero, FastLevelUpStepsDM levelStep)
	{
		if(HeroLevelUpSaleUtils.IsHeroAtMaxActualLevel(hero))
		{
			return false;
		}

		// Steps with 0 or fewer levels skip the cap check; e.g. level 10 with a 5-level step and
		// actualLevelCap 12 gives 15 > 12, so the step is unusable.
		if (levelStep.levels > 0 && hero.level + levelStep.levels > hero.actualLevelCap)
		{
			return false;
		}

		return true;
	}

	public static bool IsHeroAtMaxActualLevel(HeroInstance heroInstance)
	{
		return heroInstance.level == heroInstance.actualLevelCap;
	}

	public static bool IsStepOverMaxHeroCap(HeroInstance hero, FastLevelUpStepsDM levelStep)
	{
		if(HeroLevelUpSaleUtils.IsHeroAtMaxActualLevel(hero))
		{
			return false;
		}

		int nextLevel = hero.level + levelStep.levels;

		// Measured against maxLevelCap, not actualLevelCap; e.g. level 20 plus a 10-level step
		// with maxLevelCap 25 gives 30, over the cap.
		if (nextLevel > hero.maxLevelCap)
		{
			// levelStep is over limit
			return true;
		}

		return false;
	}

	/// <summary>
	/// Same scan as HasAnyFastLevelUpSale but with no level checks, so it needs only the hero id.
	/// </summary>
	public static bool HasAnyFastLevelUpSaleByHeroId(string heroId)
	{
		List<FastLevelUpStepsDM> steps = GetAllHeroLevelUpSteps();

		//'optimized' for loop - http://stackoverflow.com/questions/14336550/speed-of-for-loop-vs-foreach-loop
		for (int i = 0, j = steps.Count; i < j; i++)
		{
			if(!HasFastLevelUpSale(heroId, steps[i].order - 1))
			{
				continue;
			}

			return true;
		}

		return false;
	}

	/// <summary>
	/// Check if sale in the FastLevelUpStepsDM index stepIndex. server side uses index: 0, 1, 2
	/// </summary>
	/// <param name="stepIndex">Step index.</param>
	public static bool HasFastLevelUpSale(string heroId, int stepIndex)
	{
		return ExistSaleForHeroStep(heroId, stepIndex);
	}

	public static bool ExistSaleForHeroStep(string heroId, int stepIndex)
	{
		FastLevelUpSetupDM fastLevelUpInfo = ClientDataModel.current.fastLevelUpSetupDM.TryGetValue(heroId);
		if (fastLevelUpInfo == null)
		{
			Log.Error("There is no fastLevelUpInfo for hero: {0}", heroId);
			return false;
		}

		if (fastLevelUpInfo.fastLevelUpMultiplicators == null || fastLevelUpInfo.fastLevelUpMultiplicators.Length <= stepIndex)
		{
			Log.Error("Fast level up step [{0}] for hero [{1}] doesn't exists", stepIndex, heroId);
			return false;
		}

		// A multiplier below 1 marks a sale: 0.75 is a sale, 1 is not. Missing setup data or a
		// stepIndex past the array end logs an error and counts as no sale.
		return fastLevelUpInfo.fastLevelUpMultiplicators[stepIndex].saleMulti < 1f;
	}

	public static float GetFastLevelUpCostMultiplier(string heroId, int stepIndex)
	{
		// Base times sale, e.g. 2 × 0.75 = 1.5; a missing entry makes the base 1 and the sale -1.
		float multiplierCost = GetFastLevelUpCostBaseMultiplier(heroId, stepIndex) * GetFastLevelUpCostSaleMultiplier(heroId, stepIndex);

		return multiplierCost;
	}

	public static float GetFastLevelUpCostBaseMultiplier(string heroId, int stepIndex)
	{
		FastLevelUpSetupDM fastLevelUpInfo = ClientDataModel.current.fastLevelUpSetupDM.TryGetValue(heroId);
		if (fastLevelUpInfo == null)
		{
			Log.Error("There is no fastLevelUpInfo for hero [{0}]", heroId);
			return 1;
		}

		if (fastLevelUpInfo.fastLevelUpMultiplicators == null || fastLevelUpInfo.fastLevelUpMultiplicators.Length <= stepIndex)
		{
			Log.Error("Fast level up step [{0}] for hero [{1}] doesn't exists", stepIndex, heroId);
			return 1;
		}

		return fastLevelUpInfo.fastLevelUpMultiplicators[stepIndex].baseMulti;
	}

	public static float GetFastLevelUpCostSaleMultiplier(string heroId, int stepIndex)
	{
		FastLevelUpSetupDM fastLevelUpInfo = ClientDataModel.current.fastLevelUpSetupDM.TryGetValue(heroId);
		if (fastLevelUpInfo == null)
		{
			Log.Error("There is no fastLevelUpInfo for hero [{0}]", heroId);
			return -1;
		}

		if (fastLevelUpInfo.fastLevelUpMultiplicators == null || fastLevelUpInfo.fastLevelUpMultiplicators.Length <= stepIndex)
		{
			Log.Error("Fast level up step [{0}] for hero [{1}] doesn't exists", stepIndex, heroId);
			return -1;
		}

		return fastLevelUpInfo.fastLevelUpMultiplicators[stepIndex].saleMulti;
	}

	public static int GetHowMuchYouSaveByFastLevelUp(string heroId, int stepIndex)
	{
		if (ExistSaleForHeroStep(heroId, stepIndex))
		{
			float multi = GetFastLevelUpCostSaleMultiplier(heroId, stepIndex);
			// Percentage saved: a sale multiplier of 0.75 gives 100 - 75 = 25; with no sale the
			// result is 0.
			return 100 - Mathf.FloorToInt(multi * 100);
		}

		return 0;
	}
}
