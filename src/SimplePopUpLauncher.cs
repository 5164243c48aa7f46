/*
 * Opens a popup with a localized title and message from the serialized keys, and an optional
 * dismiss button, whenever ShowSimplePopUp is called.
 */
using UnityEngine;

public class SimplePopUpLauncher : MonoBehaviour {
	[SerializeField]
	public PopUpLocalizationKeys getItemsHelpKeys;

	[System.Serializable]
	public struct PopUpLocalizationKeys {
		public string titleKey;
		public string msgKey;
		public bool addDismissButton;
	}

	public void ShowSimplePopUp() {
		PopupManager.ShowPopup(PopupDataModel.Ok(
			Singleton<AppLocalization>.instance.Get(this.getItemsHelpKeys.titleKey),
			Singleton<AppLocalization>.instance.Get(this.getItemsHelpKeys.msgKey),
			this.getItemsHelpKeys.addDismissButton, SceneRegistry.PopUpScene));
	}
}
