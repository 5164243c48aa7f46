using UnityEngine;

/// <summary>
/// Draws a relic icon: a frame for its rarity and a core for what it modifies. This base draws
/// hero relics; TowerRelicPrefabController draws tower relics with its own sprites.
/// </summary>
public class RelicPrefabController : MonoBehaviour
{
	public UISprite frame;
	public UISprite core;

	/// <summary>
	/// Frame sprites are numbered from 1 (rarity 0 is H_Frame_1); the first chunk's modifier
	/// picks the core.
	/// </summary>
	public virtual void Configure(RelicDM relic)
	{
		frame.spriteName = string.Format("H_Frame_{0}", (int)(relic.relicRarity + 1));
		switch (relic.relicChunks[0].relicModifierType)
		{
			case RelicModifierType.HP:
				core.spriteName = "h_relic_icon_hp";
				break;
			case RelicModifierType.DAMAGE:
				core.spriteName = "h_relic_icon_dmg";
				break;
			case RelicModifierType.ARMOR:
				core.spriteName = "h_relic_icon_armor";
				break;
			case RelicModifierType.DODGE:
				core.spriteName = "h_relic_icon_dodge";
				break;
			case RelicModifierType.ASPEED:
				core.spriteName = "h_relic_icon_atkspd";
				break;
			case RelicModifierType.CCHANCE:
				core.spriteName = "h_relic_icon_crit";
				break;
			case RelicModifierType.MVSPEED:
				core.spriteName = "h_relic_icon_mvspd";
				break;
			case RelicModifierType.TFIND:
				core.spriteName = "h_relic_icon_treasure";
				break;
		}
	}
}
