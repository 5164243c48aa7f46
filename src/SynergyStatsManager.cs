using System.Collections.Generic;

/// <summary>
/// Sums a hero's synergy bonuses per stat: planet synergies for the world being played, and hero
/// synergies whose partner hero fights in the same deck.
/// </summary>
public class SynergyStatsManager
{
	private Dictionary<SynergyType, StatsManagerInfo> infos = new Dictionary<SynergyType, StatsManagerInfo>();

	public SynergyStatsManager(HeroInstance heroInstance, string worldId)
	{
		string heroId = heroInstance.heroDM.id;

		foreach (PlanetSynergyDM planetSynergy in ClientDataModel.current.planetSynergyDM.Values)
		{
			if (planetSynergy.heroId == heroId && planetSynergy.worldId == worldId)
			{
				Add(planetSynergy.synergyType, planetSynergy.amountType, planetSynergy.value);
			}
		}

		foreach (HeroSynergyDM heroSynergy in ClientDataModel.current.heroSynergyDM.Values)
		{
			if (heroSynergy.heroId == heroId && IsInDeck(heroSynergy.partnerHeroId))
			{
				Add(heroSynergy.synergyType, heroSynergy.amountType, heroSynergy.value);
			}
		}
	}

	/// <summary>
	/// False when no synergy modifies that stat.
	/// </summary>
	public bool TryGetInfo(SynergyType synergyType, out StatsManagerInfo info)
	{
		return infos.TryGetValue(synergyType, out info);
	}

	private void Add(SynergyType synergyType, AmountType amountType, float value)
	{
		StatsManagerInfo info;
		if (!infos.TryGetValue(synergyType, out info))
		{
			info = new StatsManagerInfo();
			infos[synergyType] = info;
		}
		info.Add(amountType, value);
	}

	private static bool IsInDeck(string heroId)
	{
		// A scene that plays no mission (the particle tester) has no deck.
		Dictionary<string, HeroInstance> deck = DisposableSingleton<MiniGameManager>.instance.selectedDeck;
		if (deck == null)
		{
			return false;
		}
		foreach (HeroInstance hero in deck.Values)
		{
			if (hero.heroDM.id == heroId)
			{
				return true;
			}
		}
		return false;
	}
}
