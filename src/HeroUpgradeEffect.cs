/*
 * Shows a hero upgrade effect with a localized caption picked by effect type; None leaves the
 * caption unchanged, and the container is shown before the base effect runs.
 */
using UnityEngine;

public class HeroUpgradeEffect : ShowSpecialEffectController
{
	public enum EffectType
	{
		None,
		HeroLvUp,
		SkillLvUp,
		HeroLvlCapIncreased
	}

	/// <summary>
	/// Localization keys; an empty key leaves the current caption text in place.
	/// </summary>
	public string		championLvlUpKey;
	public string		skillLvlUpKey;
	public string		championLvlCapIncreased;


	public GameObject	levelUpContainer;
	public UILabel		levelUpText;

	//--------------------------------------------------------------------------
	public void ShowEffect(EffectType effectType)
	{
		if (levelUpText != null)
		{
			string msgKey = string.Empty;
			switch(effectType)
			{
				case EffectType.HeroLvUp:
					msgKey = championLvlUpKey;
					break;

				case EffectType.SkillLvUp:
					msgKey = skillLvlUpKey;
					break;

				case EffectType.HeroLvlCapIncreased:
					msgKey = championLvlCapIncreased;
					break;
			}

			if (!string.IsNullOrEmpty(msgKey))
			{
				levelUpText.text = Singleton<AppLocalization>.instance.Get(msgKey);
			}
		}

		if (levelUpContainer != null)
		{
			levelUpContainer.SetActive(true);
		}

		ShowEffect();
	}
}
