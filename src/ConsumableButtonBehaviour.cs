using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// One booster button. The first tap selects it, a tap on the selected button fires it, and the
/// meter shows the cooldown.
/// </summary>
public class ConsumableButtonBehaviour : MonoBehaviour {

	//--------------------------------------------
	// Delegates
	//--------------------------------------------

	public delegate void ChangeMeterHandler(ConsumableButtonBehaviour cb, float value);

	public event ChangeMeterHandler OnChangeMeter;
	
	//--------------------------------------------
	// Public Variables
	//--------------------------------------------

	/// Action to be executed when this consumable doesn't have meter and it's pressed
	public Action<string> openShopAction;
	/// Quantity label of the current consumable
	public UILabel quantityLabel;
	/// The Quantity container For Enabling/Disabling it
	public GameObject quantityContainer;
	/// The enabled sprite for this consumable
	public UISprite spriteIcon;
	/// The disabled sprite for this consumable
	public UISprite spriteIconOff;
	/// The "cool down" sprite used in the CD
	public UISprite spriteCooldown;
	/// Inverted charging CD
	public bool invertedCoolDown = false;
	/// Marks if the energy bar should be always visible or not
	public bool enegyAlwaysVisible = false;
	/// The sprite to mark the ConsumableButtonBehaviour as ready to launch the effect
	public UISprite readySprite;
	/// The sprite asociated to an ongoing effect that is cancelable
	public UISprite cancelSprite;
	/// Selector Thats switch colors from Dark and Normal for the Icon foreground
	public ColorSelectorUI iconColorSelector;

	//--------------------------------------------
	// Private Variables
	//--------------------------------------------

	/// References if the current scene cand cancel the cooldown (ej: MiniGameEditor valid Scene)
	private bool cancelCooldown = false;
	/// The represented data model
	private ConsumableDM _datamodel;
	/// Current quantity of units to represent
	private int _quantity = 0;
	/// The representation of the CoolDown state
	//  1 = Ready
	//  0 = Not Ready
	private float _chargeMeter; 
	/// <summary>
	/// Mirrors the visibility of spriteIcon. False hides the icon and blocks firing.
	/// </summary>
	private bool _enableClickIfNeeded = true;
	/// Skill instance
	private Skill _skill;

	//--------------------------------------------
	// Setter/Getters
	//--------------------------------------------
	public ConsumableDM datamodel {
		get { 
			return _datamodel;
		}
		// The UI references must be set before this. The meter starts full only when units remain
		// and readyOnStart is true. Otherwise a cooldown starts, and with no units it leaves the
		// meter at 0.
		set {
			_datamodel = value;
			quantity = _datamodel.quantity;
			chargeMeter = (quantity > 0 && _datamodel.skillDM.readyOnStart) ? 1 : 0;
			spriteIcon.spriteName = _datamodel.asset2dOn;
			spriteIconOff.spriteName = _datamodel.asset2dOff;

			if (!_datamodel.skillDM.readyOnStart) {
				RestartCooldown();
			}
		}
	}

	private bool enableClickIfNeeded {
		get {
			return _enableClickIfNeeded;
		}
		set {
			_enableClickIfNeeded = value;
			spriteIcon.gameObject.SetActive(_enableClickIfNeeded);
		}
	}

	public int quantity {
		get {
			return _quantity;
		}
		// Negative counts show as 0. Any count above 0 shows the icon until Update next checks
		// IsNeeded.
		set {
			_quantity = value;
			enableClickIfNeeded = _quantity > 0;
			quantityLabel.text = Mathf.Max(0, _quantity).ToString();
		}
	}

	public float chargeMeter {
		get {
			return _chargeMeter;
		}
		// Clamped to 0..1. readySprite shows only at exactly 1. OnChangeMeter fires on every set,
		// even with an unchanged value.
		set {
			_chargeMeter = Mathf.Clamp01(value);
			spriteCooldown.fillAmount = _chargeMeter;
			readySprite.gameObject.SetActive(_chargeMeter == 1);
			if (OnChangeMeter != null)
				OnChangeMeter(this, _chargeMeter);
		}
	}

	public bool isOnCooldown {
		get {
			return _chargeMeter < 1;
		}
	}

	public Skill skill {
		get {
			return _skill;
		}
		// Handlers are added to the new skill's applyMethod on each set; none are removed here.
		set {
			_skill = value;
			_skill.applyMethod.OnEnd += OnApplyMethodEndHandler;
			_skill.applyMethod.OnCancel += HandleOnCancel;
		}
	}

	/// <summary>
	/// False with no units left or when the effect would do nothing. An energy booster needs at
	/// least one hero whose skill bar is not full, and the first such effect decides alone. A lives
	/// booster needs a life already taken (ESCAPE) or HP below 100% (OBJECTIVE).
	/// </summary>
	private bool IsNeeded {
		get {
			if (quantity <= 0)
				return false;

			foreach (EffectDM e in datamodel.skillDM.effectList) {
				if (e.effectType == EffectType.MODIFY_SKILL_ENERGY) {
					foreach (var instance in DisposableSingleton<UIManager>.instance.heroIconSelectorUIManager.heroIconSelectorDictionary) {
						if (!instance.Value.isSkillBarFull) {
							return true;
						}
					}
					return false;
				}
				if (e.effectType == EffectType.MODIFY_MINIGAME_VALUE && datamodel.skillDM.scope.skillScopeType == SkillScopeType.MINIGAME_VALUE_LIVES) {
					if (DisposableSingleton<MiniGameManager>.instance.missionDM.missionType == MissionType.ESCAPE) {
						var escapeRB = DisposableSingleton<MiniGameManager>.instance.ruleBook as EscapeRuleBook;
						if (escapeRB.livesTaken == 0)
							return false;
					}
					else if (DisposableSingleton<MiniGameManager>.instance.missionDM.missionType == MissionType.OBJECTIVE) {
						var objectiveRB = DisposableSingleton<MiniGameManager>.instance.ruleBook as ObjectiveRuleBook;
						if (objectiveRB.remainingHpPercent == 1)
							return false;
					}
				}
			}
			return true;
		}
	}

	/// <summary>
	/// Runs every frame, so any other change to the icon's visibility lasts at most one frame.
	/// </summary>
	void Update() {
		enableClickIfNeeded = IsNeeded;
	}

	#region Events Handlers, Getters and Setters

	/// <summary>
	/// Runs when the effect ends. One unit is spent and the cooldown restarts unless the mission is
	/// already finished. Reports go out only after the tutorial and outside editor-started games.
	/// In challenge and arena events a server error ends the game with its code.
	/// </summary>
	private void OnApplyMethodEndHandler() {
		if (_skill != null) {
			if (_skill.datamodel.skillApplyMethod == SkillApplyMethod.DOUBLE_TAP) {
				cancelSprite.enabled = false;
			}
		}
		if (DisposableSingleton<MissionController>.instance.missionFinished) {
			return;
		}
		quantity--;
		RestartCooldown();
		if (TutorialState.IsDone && !DisposableSingleton<MiniGameManager>.instance.model.startedFromEditor) {
			DisposableSingleton<MiniGameManager>.instance.reportGatherer.AddBoosterUsed(datamodel.id);
			if(DisposableSingleton<MiniGameManager>.instance.IsPlayingEventOfType(SWTDEventType.CHALLENGE)) {
				Singleton<SessionManager>.instance.EventUseConsumable(DisposableSingleton<MiniGameManager>.instance.currentEventId, datamodel.id, DisposableSingleton<MiniGameManager>.instance.ruleBook.GetLivesBeforeConsumable(), delegate(Error err, DefaultResponse response) { 
					if(err != null)
						DisposableSingleton<MiniGameManager>.instance.GameFinished(err.code);
				});
			} else if(DisposableSingleton<MiniGameManager>.instance.IsPlayingEventOfType(SWTDEventType.ARENA)) {
				Singleton<SessionManager>.instance.ArenaUseConsumable(DisposableSingleton<MiniGameManager>.instance.currentEventId, datamodel.id, delegate (Error err, DefaultResponse response) {
					if(err != null)
						DisposableSingleton<MiniGameManager>.instance.GameFinished(err.code);
				});
			} else {
				Singleton<SessionManager>.instance.UseConsumable(datamodel.id, DisposableSingleton<MiniGameManager>.instance.ruleBook.GetLivesBeforeConsumable(), delegate(DefaultResponse response) { });
			}
		}
	}
	#endregion Events Handlers

	void HandleOnCancel() {
		cancelSprite.enabled = false;
		DisposableSingleton<InputManager>.instance.isFiringSkill = false;
	}

	/// <summary>
	/// Change Color of Icon Action
	/// Makes the change in color of the representation
	/// </summary>
	/// <param name="dark">If set to <c>true</c> dark.</param>
	public void ChangeIconColor(bool dark) {
		spriteIcon.color = iconColorSelector.colorList[dark?1:0];
		spriteIconOff.color = spriteIcon.color;
	}
	
	/// <summary>
	/// Updates the fill state of the CD meter
	/// </summary>
	private IEnumerator UpdateCoolDown() {
		// With no units left the meter stays empty and no timer runs.
		if (_quantity <= 0) {
			chargeMeter = 0f;
			yield break;
		}
		while (!DisposableSingleton<MiniGameManager>.instance.hasStarted) {
			yield return null;
		}
		// Timing starts only once the match has started. For cooldown 10 at time 100, endTime is
		// 110, and at time 104 the meter is 1 - 6/10 = 0.4. A cooldown of 0 skips the loop and
		// fills the meter at once.
		float endTime = Singleton<MiniGameRealTime>.instance.time + _datamodel.skillDM.cooldown;
		while (Singleton<MiniGameRealTime>.instance.time < endTime
		       && !cancelCooldown) {
			chargeMeter = 1 - ((endTime - Singleton<MiniGameRealTime>.instance.time) / _datamodel.skillDM.cooldown);
			yield return null;
		}
		chargeMeter = 1;
		// Reset so a cancel does not cut short the next cooldown.
		cancelCooldown = false;
	}
	
	/// <summary>
	/// Restart the cooldown.
	/// </summary>
	public void RestartCooldown() {
		// Runs on MiniGameManager, so the timer keeps going while this object is inactive. Each
		// call starts another timer alongside any running one.
		DisposableSingleton<MiniGameManager>.instance.StartCoroutine(UpdateCoolDown());
	}
	
	/// <summary>
	/// Cancels the CoolDown rutine of charge.
	/// </summary>
	public void CancelCooldown() {
		// Takes effect only while units remain and the meter is below 1. The running timer then
		// fills the meter on its next frame.
		if (quantity>0 && chargeMeter<1) {
			cancelCooldown = true;
		}
	}

	void OnClick() {
		if (DisposableSingleton<MissionController>.instance.missionFinished) {
			return;
		}
		var selected = DisposableSingleton<ConsumablesUIManager>.instance.consumablesFolderUIManager.selectedButton == this;
		if (selected) {
			// A tap on a selected double-tap skill that is still active cancels it instead of
			// firing. Other skills unselect every button before firing.
			if (datamodel.skillDM.skillApplyMethod == SkillApplyMethod.DOUBLE_TAP) {
				if (cancelSprite.enabled) {
					skill.applyMethod.CancelSkill();
					return;
				}
			}
			else {
				DisposableSingleton<ConsumablesUIManager>.instance.consumablesFolderUIManager.UnselectAllButtons();	
			}
			ActivateConsumable();

		}
		else {
			// First tap only selects the button and shows the skill text.
			DisposableSingleton<ConsumablesUIManager>.instance.consumablesFolderUIManager.SelectButton(this);
			DisposableSingleton<UIManager>.instance.ChangeSkillString(datamodel.skillDM);
		}
	}

	private void ActivateConsumable() {
		// With no units the tap opens the shop after the tutorial, and otherwise does nothing.
		if (quantity <= 0 && openShopAction != null) {
			if (TutorialState.IsDone) {
				openShopAction(datamodel.id);
			}
			return;
		}
		// Fires only once the match has started, the effect is needed, no other skill is firing,
		// the meter is full and the mission is not over.
		if (!DisposableSingleton<MiniGameManager>.instance.hasStarted || !enableClickIfNeeded || DisposableSingleton<InputManager>.instance.isFiringSkill)
			return;

		if (isOnCooldown || DisposableSingleton<MissionController>.instance.missionFinished)
			return;

		DisposableSingleton<ConsumablesUIManager>.instance.StartConsumableEffect(this);
		if (datamodel.skillDM.skillApplyMethod == SkillApplyMethod.DOUBLE_TAP) {
			cancelSprite.enabled = true;
		}
		enableClickIfNeeded = false;

		// Stored here so the end handler can send GetLivesBeforeConsumable with its report.
		DisposableSingleton<MiniGameManager>.instance.ruleBook.StoreLivesBeforeConsumable();
		// After the tutorial, outside editor-started games, the end handler adds the report entry.
		if (!TutorialState.IsDone || DisposableSingleton<MiniGameManager>.instance.model.startedFromEditor) {
			DisposableSingleton<MiniGameManager>.instance.reportGatherer.AddBoosterUsed(datamodel.id);
		}
		DisposableSingleton<UIManager>.instance.OnActivateConsumable(this);
		DisposableSingleton<UIManager>.instance.OnEntityUnselected();

		if (!TutorialState.IsDone && TutorialState.currentStep == TutorialState.Step.MissionA_ConfirmUseSupportCard) {
			TutorialState.Advance();
		}
	}
}
