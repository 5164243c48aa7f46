/*
 * Tracks which consumable button is selected and animates the registered buttons to match.
 * Selecting a button grows it and shrinks and darkens the rest, and clearing the selection returns
 * them all to normal size and colour. Only buttons passed to addCooldownBar are resized, so
 * registration has to happen before selection matters.
 */
using System.Collections.Generic;
using Holoville.HOTween;
using UnityEngine;

public class ConsumablesFolderUIManager : MonoBehaviour {
	/// <summary>
	/// Length in seconds of each scale tween.
	/// </summary>
	private const float animationDuration = 0.13f;
	/// <summary>
	/// Applied on both sides of normal size: the selected button tweens to 1.1 and every other
	/// registered button tweens to 0.9.
	/// </summary>
	private const float animationScaleFactor = 0.1f;

	public Transform container;
	public Transform offset;
	public GameObject blockedContainer;
	public GameObject nonBlockedContainer;
	
	private ConsumableButtonBehaviour _selectedButton;

	public ConsumableButtonBehaviour selectedButton {
		get {
			return _selectedButton;
		}
	}

	List<ConsumableButtonBehaviour> consumableButtons = new List<ConsumableButtonBehaviour>();

	public void Init(bool blocked) {
		blockedContainer.SetActive(blocked);
		nonBlockedContainer.SetActive(!blocked);
	}

	/// <summary>
	/// There is no duplicate check, so a button added twice is tweened twice on each change.
	/// </summary>
	public void addCooldownBar(ConsumableButtonBehaviour cb) {
		consumableButtons.Add(cb);
	}

	public void SelectButton(ConsumableButtonBehaviour button) {
		// Switching away from a double-tap consumable hides its cancel sprite and cancels its
		// skill through DoubleTapApplyMethodComponent, so the old effect does not stay armed.
		if (_selectedButton != null && _selectedButton.datamodel.skillDM.skillApplyMethod == SkillApplyMethod.DOUBLE_TAP) {
			_selectedButton.cancelSprite.enabled = false;
			if (_selectedButton.skill != null) {
				(_selectedButton.skill.applyMethod as DoubleTapApplyMethodComponent).CancelSkill();
			}
		}
		_selectedButton = button;
		foreach (var consumableButton in consumableButtons) {
			ResizeButton(consumableButton, consumableButton == _selectedButton ? 1 + animationScaleFactor : 1 - animationScaleFactor);
		}
	}

	public void UnselectAllButtons() {
		// Passing null clears the skill text shown for the old selection.
		DisposableSingleton<UIManager>.instance.ChangeSkillString(null);
		_selectedButton = null;
		foreach (var consumableButton in consumableButtons) {
			ResizeButton(consumableButton);
		}
	}

	/// <summary>
	/// Resize the specified button. If given no factor, the button returns to its normal size
	/// </summary>
	/// <param name="button">Button.</param>
	/// <param name="factor">Factor.</param>
	private void ResizeButton(ConsumableButtonBehaviour button, float factor=1) {
		var scale = Vector3.one * factor;
		HOTween.To(button.transform, animationDuration, new TweenParms()
			.Prop("localScale", scale)
			.Ease(EaseType.EaseInCubic));
		// Only buttons shrunk below factor 1 turn dark, so the default factor of 1 restores the
		// normal colour.
		button.ChangeIconColor(factor < 1 ? true : false);
	}
}
