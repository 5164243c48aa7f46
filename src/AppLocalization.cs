using System.Collections.Generic;
using LocalDataModel;
using UnityEngine;

/// <summary>
/// The game's texts in the player's language. A key is looked up in the data model's localization
/// tables; before the data model is loaded, or for a key none of them has, the texts shipped with
/// the client (LocalDataModelManager) answer.
/// </summary>
public class AppLocalization : Singleton<AppLocalization>
{
	public string Get(string key)
	{
		LocalizationDM localization = Find(key);
		if (localization != null)
		{
			string text = InLanguage(localization, Application.systemLanguage);
			if (string.IsNullOrEmpty(text))
			{
				text = localization.en;
			}
			if (!string.IsNullOrEmpty(text))
			{
				return text;
			}
		}
		return Singleton<LocalDataModelManager>.instance.GetLocalizationKey(key);
	}

	/// <summary>
	/// The name of the hard currency, as shown in texts about it.
	/// </summary>
	public string localizedHardCurrency
	{
		get
		{
			CurrencyDM hardCurrency = ClientDataModel.current.currenciesDM.TryGetValue(KnownCurrency.virtualCoin.ToString());
			return hardCurrency != null ? hardCurrency.name : string.Empty;
		}
	}

	private static LocalizationDM Find(string key)
	{
		ClientDataModel dataModel = ClientDataModel.current;
		if (dataModel == null || string.IsNullOrEmpty(key))
		{
			return null;
		}

		Dictionary<string, LocalizationDM>[] tables =
		{
			dataModel.localizationsDM,
			dataModel.heroLocalizationsDM,
			dataModel.explorationLocalizationDM,
			dataModel.towerLocalizationDM,
			dataModel.enemyLocalizationDM,
			dataModel.heroActiveSkillsLocalizationDM,
			dataModel.heroPassiveSkillsLocalizationDM,
			dataModel.tutorialLocalizationsDM,
			dataModel.postTutorialLocalizationsDM,
			dataModel.achievementLocalizationsDM,
			dataModel.retentionLocalizationsDM,
			dataModel.storeLocalizationDM,
			dataModel.relicLocalizationsDM,
			dataModel.synergyLocalizationsDM,
			dataModel.dynamicTutorialLocalizationsDM,
			dataModel.howToPlayLocalizationsDM,
			dataModel.eventUILocalizationsDM,
			dataModel.arenaLocalizationsDM,
		};

		foreach (Dictionary<string, LocalizationDM> table in tables)
		{
			LocalizationDM localization;
			if (table != null && table.TryGetValue(key, out localization))
			{
				return localization;
			}
		}
		return null;
	}

	private static string InLanguage(LocalizationDM localization, SystemLanguage language)
	{
		switch (language)
		{
			case SystemLanguage.Spanish:
				return localization.es;
			case SystemLanguage.French:
				return localization.fr;
			case SystemLanguage.Italian:
				return localization.it;
			case SystemLanguage.German:
				return localization.de;
			default:
				return localization.en;
		}
	}
}
