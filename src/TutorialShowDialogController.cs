/*
 * Shows a localized dialog popup for its step, on the chosen screen side, before passing control
 * to the base delegate controller.
 */
using UnityEngine;

public class TutorialShowDialogController : TutorialDelegateController {
	public TutorialDialogPopupController.Side popupSide = TutorialDialogPopupController.Side.Bottom;
		
	public string messageId;

	public TutorialShowDialogController() {

	}

	protected override void Setup() {
	}
	
	public override void ExecuteOnStep() {
		// The popup appears only if the tutorial is actually at this controller's step. The base
		// call runs either way.
		if(TutorialState.currentStep == step) {
			var t = new TutorialDialogPopupController.Model();
			t.title = Singleton<AppLocalization>.instance.Get("UI_TutorialBegin_Welcome_Message_Title");
			t.message = Singleton<AppLocalization>.instance.Get(messageId);
			t.step = step;
			t.scene = SceneRegistry.TutorialDialogPopUpScene;
			t.side = popupSide;
			
			PopupManager.ShowPopup(t);
		}

		base.ExecuteOnStep();
	}
}
