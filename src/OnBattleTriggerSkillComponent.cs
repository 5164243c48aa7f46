/*
 * Triggers the skill during combat, checked every frame. Update tracks the time since the last
 * trigger and the time spent under attack. While the character is attacked, off cooldown and under
 * its execution cap, it fires on the first of three conditions: enough attackers, engagement
 * longer than a set time, or health at or below a threshold. The trigger amounts are read by
 * index: 0 cap, 1 cooldown, 2 engagement seconds, 3 attacker threshold, 4 health threshold.
 */
using UnityEngine;

public sealed class OnBattleTriggerSkillComponent : TriggerSkillComponent
{
	private float timePassed;
	private float timeEngaged;
	private int skillExecutions;
	private CharacterEntity character;
	private float attackers;
	private float _thresholdHp;

	private float maxSkillAmount {
		get {
			return skill.datamodel.trigger.amountDMs[0].value;
		}
	}
	
	private float cooldown {
		get {
			return skill.datamodel.trigger.amountDMs[1].value;
		}
	}
	
	private float engagedSecs {
		get {
			return skill.datamodel.trigger.amountDMs[2].value;
		}
	}
	
	private float thresholdAtackers {
		get {
			return skill.datamodel.trigger.amountDMs[3].value;
		}
	}
	
	private float thresholdHp {
		get {
			// A computed threshold of zero is not cached, so it is worked out again on every read.
			if (_thresholdHp != 0f) {
				return _thresholdHp;
			}
            AmountDM amountDM = skill.datamodel.trigger.amountDMs[4];
            if (amountDM.amountType == AmountType.QUANTITY) {
                _thresholdHp = amountDM.value;
            } else if (amountDM.amountType == AmountType.PERCENTAGE) {
                _thresholdHp = amountDM.value * character.maxHp;
            }
			return _thresholdHp;
		}
	}

	public override void Init() {
		base.Init();
		if (!(skill.interacterEntity is CharacterEntity)) {
			return;
		}
		character = skill.interacterEntity as CharacterEntity;
		// Starting at the cooldown lets the first trigger happen as soon as the other conditions
		// hold.
		timePassed = cooldown;
	}

	public void Update() {
		if (character == null) {
			Log.Error("OnBattleTriggerSkillComponent.Update characters is null");
			return;
		}
		if (character.deadFlag) {
			return;
		}
		timePassed += Singleton<MiniGameRealTime>.instance.deltaTime;
		attackers = (float) character.attackerCharacters.Count;
		if (attackers < 1f) {
			timeEngaged = 0f;
		} else {
			timeEngaged += Singleton<MiniGameRealTime>.instance.deltaTime;
		}
		// Uses <, so the skill runs at most maxSkillAmount times.
		if (attackers > 0f && timePassed >= cooldown && skillExecutions < maxSkillAmount) {
			if (thresholdAtackers > 0f && attackers >= thresholdAtackers) {
				TriggerSkill();
				return;
			}
			if (timeEngaged > 0f && timeEngaged > engagedSecs) {
				TriggerSkill();
				return;
			}
			if (thresholdHp > 0f && character.currentHp <= thresholdHp) {
				TriggerSkill();
				return;
			}
		}
	}

	private void TriggerSkill() {
		Log.Debug(string.Concat(new object[] {
			"--> TRIGGER ON BATTLE SKILL! Times:",
			skillExecutions,
			", timePassed:",
			timePassed,
			", timeEngaged:",
			timeEngaged,
			", thresholdAtackers:",
			attackers,
			", currentHp:",
			character.currentHp
		}));
		skillExecutions++;
		// Both timers reset, so the next trigger needs a full cooldown and, for the engagement
		// condition, a fresh stretch under attack.
		timePassed = 0f;
		timeEngaged = 0f;
		Trigger();
	}
}
