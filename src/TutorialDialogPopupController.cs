/*
 * A tutorial dialog popup that shows the localized message for one tutorial step at a pivot chosen
 * by its model. It removes itself once the tutorial moves to a different step.
 */
using UnityEngine;
using System;

public class TutorialDialogPopupController : PopupController {

	private Model datamodel;
	public Transform popupTransform;
	public Transform centerPivotTransform;
	public Transform rightPivotTransform;
	public Transform bottomPivotTransform;
	
	public GameObject continueButtonContainer;
	public GameObject overlayGameObject;
	[NonSerialized]
	public Side side;
	public enum Side {
		Right, 
		Center,
		Bottom
	}
	
	public class Model : PopupDataModel {
		public TutorialState.Step step;
		public Side side;
	}
	
	protected override void Start() {
		// The position is captured before base.Start so it can be put back when the popup opens
		// without a model.
		Vector3 rbUiPos = rightButton.transform.position;
		base.Start();
		datamodel = PopupManager.CurrentPopupDM as Model;
		if(datamodel != null) {
			side = datamodel.side;
			// The localization key is the step name followed by "_Message".
			message.text = AppLocalization.instance.Get( datamodel.step.ToString() + "_Message");
			overlayGameObject.SetActive(false);
			continueButtonContainer.SetActive(false);
		} else {
			rightButton.transform.position = rbUiPos;
		}
		switch(side) {
		case Side.Bottom:
			// Reparenting and then zeroing the local position puts the popup exactly on the chosen
			// pivot.
			popupTransform.parent = bottomPivotTransform;
			break;
		case Side.Center:
			popupTransform.parent = centerPivotTransform;
			break;
		case Side.Right:
			popupTransform.parent = rightPivotTransform;
			break;
		default:
			Log.Error("Need to implement this pivot: " + datamodel.side.ToString());
			break;
		}
		popupTransform.localPosition = Vector3.zero;
	}
	
	protected override void Update() {
		base.Update();
		if(gameObject == null) {
			return;
		}
		if(datamodel == null) {
			return;
		}
		// Once the current tutorial step differs from this popup's step, the popup destroys
		// itself.
		if(datamodel != null && datamodel.step != TutorialState.currentStep) {
			PopupManager.DestroyPopup(datamodel);
			return;
		}
	}
	
	public override void OnBackButton() {
		if(continueButtonContainer.activeSelf == false) {
			return;
		}

		OnRightButton();
	}
}
