// Stand-in for the game server's data model: the battle skills of each trigger, scope and effect, and the statuses they leave.
namespace GameServer
{
	public static partial class DataModelBuilder
	{
		/// <summary>
		/// Skills for heroes and towers beside the heroes' own: one of each trigger (time, hit
		/// points, on hit, on battle, double tap), scope (self, the caster's range, the weakest in
		/// range, cone, last, splash, random position, touch position, allies everywhere) and effect
		/// (typed attack, heal, skill energy, troops, enemies, drones, dash, fly attack), and a
		/// status of each kind with the skill that applies it to the enemies around (SK_STATUS_ +
		/// the status's name).
		/// </summary>
		private static void AddBattleSkills(ClientDataModel model)
		{
			Amount(model, "AM_EVERY_3S", AmountType.QUANTITY, 3f, AmountReference.SELF);
			Amount(model, "AM_HALF_HP", AmountType.PERCENTAGE, 0.5f, AmountReference.SELF);
			Amount(model, "AM_BATTLE_MAX", AmountType.QUANTITY, 2f, AmountReference.SELF);
			Amount(model, "AM_BATTLE_COOLDOWN", AmountType.QUANTITY, 5f, AmountReference.SELF);
			Amount(model, "AM_BATTLE_ENGAGED", AmountType.QUANTITY, 2f, AmountReference.SELF);
			Amount(model, "AM_BATTLE_ATTACKERS", AmountType.QUANTITY, 3f, AmountReference.SELF);
			Amount(model, "AM_BATTLE_HP", AmountType.PERCENTAGE, 0.3f, AmountReference.SELF);
			model.skillTriggersDM["TR_TIME"] = new SkillTriggerDM { skillTriggerType = SkillTriggerType.TIME_BASED, amountIds = new[] { "AM_EVERY_3S" } };
			model.skillTriggersDM["TR_HP"] = new SkillTriggerDM { skillTriggerType = SkillTriggerType.HP_BASED, amountIds = new[] { "AM_HALF_HP" } };
			model.skillTriggersDM["TR_ON_HIT"] = new SkillTriggerDM { skillTriggerType = SkillTriggerType.ONHIT, amountIds = new string[0] };
			model.skillTriggersDM["TR_ON_BATTLE"] = new SkillTriggerDM { skillTriggerType = SkillTriggerType.ONBATTLE, amountIds = new[] { "AM_BATTLE_MAX", "AM_BATTLE_COOLDOWN", "AM_BATTLE_ENGAGED", "AM_BATTLE_ATTACKERS", "AM_BATTLE_HP" } };

			model.skillScopesDM["SC_SELF"] = new SkillScopeDM { skillScopeType = SkillScopeType.SELF, skillScopeTeam = SkillScopeTeam.SELF_TEAM };
			model.skillScopesDM["SC_RANGE"] = new SkillScopeDM { skillScopeType = SkillScopeType.RANGE, skillScopeTeam = SkillScopeTeam.OPPOSITE_TEAM };
			model.skillScopesDM["SC_WEAKEST"] = new SkillScopeDM { skillScopeType = SkillScopeType.WEAKEST, skillScopeTeam = SkillScopeTeam.OPPOSITE_TEAM };
			model.skillScopesDM["SC_CONE"] = new SkillScopeDM { skillScopeType = SkillScopeType.CONE, skillScopeTeam = SkillScopeTeam.OPPOSITE_TEAM, radius = 200f, angle = 60f };
			model.skillScopesDM["SC_LAST"] = new SkillScopeDM { skillScopeType = SkillScopeType.LAST, skillScopeTeam = SkillScopeTeam.OPPOSITE_TEAM };
			model.skillScopesDM["SC_SPLASH"] = new SkillScopeDM { skillScopeType = SkillScopeType.SPLASH, skillScopeTeam = SkillScopeTeam.OPPOSITE_TEAM, radius = 60f };
			// A random point on a path, a tenth of the path's length kept off each of its ends.
			model.skillScopesDM["SC_RANDOM"] = new SkillScopeDM { skillScopeType = SkillScopeType.RANDOM_AREA, skillScopeTeam = SkillScopeTeam.OPPOSITE_TEAM, radius = 80f, distanceLimit = 0.1f };
			model.skillScopesDM["SC_TOUCH"] = new SkillScopeDM { skillScopeType = SkillScopeType.MOUSE_POS, skillScopeTeam = SkillScopeTeam.SELF_TEAM };
			model.skillScopesDM["SC_TOUCH_POS"] = new SkillScopeDM { skillScopeType = SkillScopeType.MOUSE_POS_EXPLOSION, skillScopeTeam = SkillScopeTeam.OPPOSITE_TEAM, radius = 80f };
			model.skillScopesDM["SC_TOUCH_AREA"] = new SkillScopeDM { skillScopeType = SkillScopeType.AREA, skillScopeTeam = SkillScopeTeam.OPPOSITE_TEAM, radius = 80f };
			// The team left to each effect's own rule (a damage-received factor lands on the other side).
			model.skillScopesDM["SC_AROUND"] = new SkillScopeDM { skillScopeType = SkillScopeType.AREA, skillScopeTeam = SkillScopeTeam.NONE, radius = 100f };
			model.skillScopesDM["SC_ALLIES"] = new SkillScopeDM { skillScopeType = SkillScopeType.GLOBAL, skillScopeTeam = SkillScopeTeam.SELF_TEAM };

			Amount(model, "AM_HIT_40", AmountType.QUANTITY, 40f, AmountReference.SELF);
			Amount(model, "AM_HEAL_100", AmountType.QUANTITY, 100f, AmountReference.SELF);
			Amount(model, "AM_ENERGY_5S", AmountType.QUANTITY, 5f, AmountReference.SELF);
			Amount(model, "AM_TWO", AmountType.QUANTITY, 2f, AmountReference.SELF);
			Amount(model, "AM_LIFETIME_10S", AmountType.QUANTITY, 10f, AmountReference.SELF);
			Effect(model, "EF_HIT", EffectType.ATTACK, null, new[] { "AM_HIT_40" }, new string[0]);
			Effect(model, "EF_TYPE_ATTACK", EffectType.TYPE_ATTACK, null, new string[0], new string[0]);
			Effect(model, "EF_HEAL", EffectType.HEAL, null, new[] { "AM_HEAL_100" }, new string[0]);
			Effect(model, "EF_ENERGY", EffectType.MODIFY_SKILL_ENERGY, null, new[] { "AM_ENERGY_5S" }, new string[0]);
			Effect(model, "EF_TROOPS", EffectType.CREATE_SPAWN_ENTITY, null, new[] { "AM_TWO", "AM_LIFETIME_10S" }, new string[0]);
			model.effectsDM["EF_TROOPS"].spawnId = "SP_TROOPER_1";
			Effect(model, "EF_ENEMIES", EffectType.CREATE_ENEMY_ENTITY, null, new[] { "AM_TWO" }, new string[0]);
			model.effectsDM["EF_ENEMIES"].spawnId = "EN_TROOPER";
			Effect(model, "EF_DRONES", EffectType.DRONE_ENTITY, null, new[] { "AM_TWO", "AM_LIFETIME_10S" }, new string[0]);
			model.effectsDM["EF_DRONES"].spawnId = "SP_TROOPER_1";
			Effect(model, "EF_DASH", EffectType.DASH, null, new[] { "AM_HIT_40" }, new string[0]);
			Effect(model, "EF_FLY_ATTACK", EffectType.FLY_ATTACK, null, new[] { "AM_HIT_40" }, new string[0]);

			// A typed attack takes a share of the enemy's hit points by its kind (the only kind: 0).
			model.damageTypeSkillsDM["SK_TYPE_ATTACK"] = new DamageTypeSkillDM { damagePerTypeArray = new[] { new DamageTypeStruct { enemyType = (EnemyType)0, damage = 0.25f } } };

			Skill(model, "SK_TIME_HIT", "TR_TIME", "SC_AREA", 0f, false, "EF_HIT");
			Skill(model, "SK_HP_HEAL", "TR_HP", "SC_SELF", 0f, false, "EF_HEAL");
			Skill(model, "SK_ON_HIT_LAST", "TR_ON_HIT", "SC_LAST", 0f, false, "EF_HIT");
			Skill(model, "SK_SPLASH_HIT", "TR_MANUAL", "SC_SPLASH", 10f, false, "EF_HIT");
			Skill(model, "SK_ON_BATTLE_HIT", "TR_ON_BATTLE", "SC_AREA", 0f, false, "EF_HIT");
			Skill(model, "SK_TOUCH_HIT", "TR_MANUAL", "SC_TOUCH_AREA", 10f, false, "EF_HIT");
			model.skillsDM["SK_TOUCH_HIT"].skillApplyMethod = SkillApplyMethod.DOUBLE_TAP;
			Skill(model, "SK_TOUCH_POS_HIT", "TR_MANUAL", "SC_TOUCH_POS", 10f, false, "EF_HIT");
			Skill(model, "SK_CONE_HIT", "TR_MANUAL", "SC_CONE", 10f, false, "EF_HIT");
			Skill(model, "SK_LAST_HIT", "TR_MANUAL", "SC_LAST", 10f, false, "EF_HIT");
			Skill(model, "SK_RANGE_HIT", "TR_MANUAL", "SC_RANGE", 10f, false, "EF_HIT");
			Skill(model, "SK_WEAKEST_HIT", "TR_MANUAL", "SC_WEAKEST", 10f, false, "EF_HIT");
			Skill(model, "SK_RANDOM_HIT", "TR_MANUAL", "SC_RANDOM", 10f, false, "EF_HIT");
			Skill(model, "SK_ALLIES_HEAL", "TR_MANUAL", "SC_ALLIES", 10f, false, "EF_HEAL");
			Skill(model, "SK_TYPE_ATTACK", "TR_MANUAL", "SC_AREA", 10f, false, "EF_TYPE_ATTACK");
			Skill(model, "SK_ENERGY", "TR_MANUAL", "SC_SELF", 10f, false, "EF_ENERGY");
			Skill(model, "SK_TROOPS", "TR_MANUAL", "SC_SELF", 10f, false, "EF_TROOPS");
			Skill(model, "SK_ENEMIES", "TR_HP", "SC_SELF", 0f, false, "EF_ENEMIES");
			Skill(model, "SK_DRONES", "TR_MANUAL", "SC_SELF", 10f, false, "EF_DRONES");
			Skill(model, "SK_DASH", "TR_MANUAL", "SC_LAST", 10f, false, "EF_DASH");
			Skill(model, "SK_FLY_ATTACK", "TR_MANUAL", "SC_TOUCH_AREA", 10f, false, "EF_FLY_ATTACK");

			// Statuses: a 3 s one of each kind, put on the enemies around by SK_STATUS_<name>
			// (the buffs on the caster's own side by a self scope).
			Amount(model, "AM_DOT_60", AmountType.QUANTITY, 60f, AmountReference.SELF);
			Amount(model, "AM_DOUBLE", AmountType.PERCENTAGE, 2f, AmountReference.SELF);
			Amount(model, "AM_HALVE", AmountType.PERCENTAGE, 0.5f, AmountReference.SELF);
			Amount(model, "AM_PLUS_50", AmountType.QUANTITY, 50f, AmountReference.SELF);
			Status(model, "DOT", EffectType.DOT_STATUS, "SC_AREA", "AM_DOT_60");
			Status(model, "STUN", EffectType.STUN_STATUS, "SC_AREA");
			Status(model, "FROZEN", EffectType.FROZEN_STATUS, "SC_AREA");
			Status(model, "SLOWED", EffectType.MOVEMENT_SPEED_STATUS, "SC_AREA", "AM_HALVE");
			Status(model, "SLOW_ATTACK", EffectType.ATTACK_SPEED_STATUS, "SC_AREA", "AM_HALVE");
			Status(model, "STRONGER", EffectType.ATTACK_DAMAGE_STATUS, "SC_SELF", "AM_DOUBLE");
			Status(model, "FARTHER", EffectType.ATTACK_RANGE_STATUS, "SC_SELF", "AM_PLUS_50");
			Status(model, "VULNERABLE", EffectType.DAMAGE_RECEIVED_FACTOR_STATUS, "SC_AROUND", "AM_DOUBLE");
			Status(model, "INVINCIBLE", EffectType.INVINCIBLE_STATUS, "SC_SELF");
			Status(model, "UNTARGETABLE", EffectType.UNTARGETABLE_STATUS, "SC_SELF");
			Status(model, "IGNORE_ENEMIES", EffectType.IGNORE_ENEMIES_STATUS, "SC_AREA");
			Status(model, "MORE_HP", EffectType.HP_MODIFY_STATUS, "SC_SELF", "AM_PLUS_50");
			// Statuses that act at death: a blast of 30 within 100 when the bearer dies, double
			// coins for killing it, death when the countdown ends (its asset holds the countdown's sounds).
			Amount(model, "AM_RADIUS_100", AmountType.QUANTITY, 100f, AmountReference.SELF);
			Amount(model, "AM_BLAST_30", AmountType.QUANTITY, 30f, AmountReference.SELF);
			Status(model, "EXPLOSIVE", EffectType.EXPLOSIVE_DEATH_STATUS, "SC_AREA", "AM_RADIUS_100", "AM_BLAST_30");
			Status(model, "COINS", EffectType.COIN_DROP_STATUS, "SC_AREA", "AM_DOUBLE");
			Status(model, "DEATH_MARK", EffectType.DEATH_MARK_COUNTDOWN_STATUS, "SC_AREA");
			model.effectsDM["EF_DEATH_MARK"].assetDefId = "AD_BLAST";
			// The special attack and alternate animations for its time; and an aura giving the
			// bearer's allies within 100 double attack damage while they stay in it.
			Status(model, "STANCE", EffectType.STANCE_CHANGE_STATUS, "SC_SELF");
			Status(model, "AURA", EffectType.APPLY_STATUS_IN_RANGE_STATUS, "SC_SELF", "AM_RADIUS_100");
			model.effectsDM["EF_AURA"].statusIds = new[] { "ST_STRONGER" };

			// The campaign's carriers, met after its first mission: the heavy mortar sets the enemies
			// in its range burning and slows their attacks, the fortified barracks patches up the
			// fighters around it and leaves the enemies there vulnerable, its veterans' blows stun,
			// the strider's war cry strengthens the enemies around it, and the engineer (HD0003)
			// deploys drones and troopers.
			Skill(model, "SK_TIME_BURN", "TR_TIME", "SC_RANGE", 0f, false, "EF_APPLY_DOT", "EF_APPLY_SLOW_ATTACK");
			Skill(model, "SK_TIME_RALLY", "TR_TIME", "SC_AROUND", 0f, false, "EF_HEAL", "EF_APPLY_VULNERABLE");
			Skill(model, "SK_ON_HIT_STUN", "TR_ON_HIT", "SC_LAST", 0f, false, "EF_APPLY_STUN");
			Skill(model, "SK_TIME_AURA", "TR_TIME", "SC_SELF", 0f, false, "EF_APPLY_AURA");
			Skill(model, "SK_HERO_DEPLOY", "TR_MANUAL", "SC_SELF", 20f, true, "EF_DRONES", "EF_TROOPS");
		}

		/// <summary>
		/// A 3 s status ST_<name> of the effect EF_<name>, and the skill SK_STATUS_<name> that
		/// applies it where the scope says.
		/// </summary>
		private static void Status(ClientDataModel model, string name, EffectType type, string scopeId, params string[] amountIds)
		{
			Effect(model, "EF_" + name, type, null, amountIds, new string[0]);
			model.statusesDM["ST_" + name] = new StatusDM { id = "ST_" + name, effectId = "EF_" + name, duration = 3f, skillScopeTeam = SkillScopeTeam.NONE };
			Effect(model, "EF_APPLY_" + name, EffectType.APPLY_STATUS, null, new string[0], new[] { "ST_" + name });
			// A buff on the caster's own side can't be dodged (else the caster's dodge would turn it away).
			model.effectsDM["EF_APPLY_" + name].undodgeable = scopeId == "SC_SELF";
			Skill(model, "SK_STATUS_" + name, "TR_MANUAL", scopeId, 10f, false, "EF_APPLY_" + name);
		}
	}
}
