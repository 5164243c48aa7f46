/*
 * Reads one mini-game value chosen by the skill scope type: coins, lives or remaining objective
 * health, or arena time left. It passes the value through TransformValueUsingAmounts and writes
 * the result back. Credits and arena time are written as a difference, a deposit or added seconds,
 * so the stored value ends equal to the transformed one.
 */
using ExtensionsUtils;
using Holoville.HOTween;
using UnityEngine;

public sealed class ModifyMinigameValueEffectSkillComponent : EffectSkillComponent
{
	#region Unity and EffectSkillComponent Methods
	/// <summary>
	/// Used when the caller already holds the value; it only transforms it and touches no game
	/// state.
	/// </summary>
	public override void ExcecuteScopeValue (ref float value)
	{
		value = TransformValueUsingAmounts (value);
	}

	public override void ExcecuteScopeType ()
	{
		int minigameValue = GetActualValueByType ();
		
		minigameValue = TransformValueUsingAmounts (minigameValue);

		SetActualValueByType (minigameValue);

		NotifyExecutionCompleted ();
	}
	#endregion

	#region Aux Methods
	int GetActualValueByType ()
	{
		int value = 0;
		switch (skill.datamodel.scope.skillScopeType) {
		case SkillScopeType.MINIGAME_VALUE_CREDITS:
			value = DisposableSingleton<Wallet>.instance.coins;
			break;
		case SkillScopeType.MINIGAME_VALUE_LIVES:
			// Escape missions read lives and objective missions read remaining health; any other
			// mission type leaves 0.
			if (DisposableSingleton<MiniGameManager>.instance.missionDM.missionType == MissionType.ESCAPE) {
				value = (DisposableSingleton<MiniGameManager>.instance.ruleBook as EscapeRuleBook).currentLives;
			} else if (DisposableSingleton<MiniGameManager>.instance.missionDM.missionType == MissionType.OBJECTIVE) {
				value = (DisposableSingleton<MiniGameManager>.instance.ruleBook as ObjectiveRuleBook).remainingHp;
			}
			break;
		case SkillScopeType.MINIGAME_VALUE_ARENA_TIMER:
			// Arena time is truncated to whole seconds, so 12.7 reads as 12.
			value = (int)DisposableSingleton<EventArenaTimerController>.instance.arenaTimeLeft;
			break;
		default:
			Log.Error ("ERROR: TYPE:{0} IS NOT IMPLEMENTED!", skill.datamodel.scope.skillScopeType);
			break;
		}
		return value;
	}

	void SetActualValueByType (int value)
	{
		switch (skill.datamodel.scope.skillScopeType) {
		case SkillScopeType.MINIGAME_VALUE_CREDITS:
			DisposableSingleton<Wallet>.instance.Deposit (value - DisposableSingleton<Wallet>.instance.coins); 
			break;
		case SkillScopeType.MINIGAME_VALUE_LIVES:
			if (DisposableSingleton<MiniGameManager>.instance.missionDM.missionType == MissionType.ESCAPE) {
				EscapeRuleBook book = DisposableSingleton<MiniGameManager>.instance.ruleBook as EscapeRuleBook;
				book.SetLives (value);
			} else if (DisposableSingleton<MiniGameManager>.instance.missionDM.missionType == MissionType.OBJECTIVE) {
				ObjectiveRuleBook book = DisposableSingleton<MiniGameManager>.instance.ruleBook as ObjectiveRuleBook;
				book.SetLives (value);
			}
			break;
		case SkillScopeType.MINIGAME_VALUE_ARENA_TIMER:
			// The timer changes only during an arena event. The difference is taken against the
			// untruncated time, so an unchanged 12 on a 12.7 s timer adds -0.7 seconds.
			if (DisposableSingleton<MiniGameManager>.instance.IsPlayingEventOfType (SWTDEventType.ARENA)) {
				DisposableSingleton<EventArenaTimerController>.instance.AddSecondsToTimer (
					value - DisposableSingleton<EventArenaTimerController>.instance.arenaTimeLeft);
			}
			break;
		default:
			Log.Error ("ERROR: TYPE:{0} IS NOT IMPLEMENTED!", skill.datamodel.scope.skillScopeType);
			break;
		}
	}
	#endregion
}
