/*
 * Picks the frame sprite from the relic's rarity and the core icon from the modifier type of its
 * first chunk. Modifier types not listed leave the core sprite unchanged.
 */
using UnityEngine;

public class TowerRelicPrefabController: RelicPrefabController {
	public override void Configure(RelicDM relic) {
		// One is added before formatting, so rarity value 0 maps to frame 1.
		this.frame.spriteName = string.Format("T_Frame_{0}", (int)(relic.relicRarity + 1));
		switch(relic.relicChunks[0].relicModifierType) {
		case RelicModifierType.ASPEED:
			this.core.spriteName = "t_relic_icon_atkspd";
			break;
		case RelicModifierType.CCHANCE:
			this.core.spriteName = "t_relic_icon_crit";
			break;
		case RelicModifierType.DAMAGE:
			this.core.spriteName = "t_relic_icon_dmg";
			break;
		case RelicModifierType.TFIND:
			this.core.spriteName = "t_relic_icon_treasure";
			break;
		case RelicModifierType.BCOST:
			this.core.spriteName = "t_relic_icon_build";
			break;
		case RelicModifierType.UCOST:
			this.core.spriteName = "t_relic_icon_upgrade";
			break;
		}
	}
}
