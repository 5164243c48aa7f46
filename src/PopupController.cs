using System;
using UnityEngine;

/// <summary>
/// Base for popups. The default button handlers pass this popup's model to Presentor, and
/// subclasses may replace them.
/// </summary>
public abstract class PopupController : MonoBehaviour {

	/// <summary>Camera depth of popup 0; each popup's camera goes its depth slot (model.id) above it.</summary>
	public const int cameraDepthDelta = 10;

	// The popup's common widgets (those a popup has), filled from its model in Start.
	public UILabel title;
	public UILabel message;
	public GameObject leftButton;
	public GameObject rightButton;
	public UILabel leftLabel;
	public UILabel rightLabel;

	/// <summary>
	/// 派生クラスであるならば以下の関数を記述した上で派生クラスを実装しなくてはいけない
	/// </summary>
	#region Template Methods
	protected virtual void Start() {
		if (model == null) {
			model = PopupManager.CurrentPopupDM;
		}
		if (model == null) {
			return;
		}
		AdjustCameraAndPosition();
		SetText(title, model.title);
		SetText(message, model.message);
		SetText(leftLabel, model.leftLabel);
		SetText(rightLabel, model.rightLabel);
	}
	/// <summary>The device's back key closes the popup on top (when its model allows it).</summary>
	protected virtual void Update() {
		if (Input.GetKeyDown(KeyCode.Escape) && model != null && ReferenceEquals(PopupManager.CurrentPopupDM, model)) {
			OnBackButton();
		}
	}
	public virtual void OnLeftButton() { Presentor.OnLeftButton(model); }
	public virtual void OnRightButton() { Presentor.OnRightButton(model); }
	/// <summary>Closing without choosing counts as cancelling.</summary>
	public virtual void OnDismissButton() { Presentor.OnLeftButton(model); }
	public virtual void OnBackButton() {
		if (model == null || model.closeOnBackButton) {
			OnDismissButton();
		}
	}
	/// <summary>Puts this popup's camera above the popups under it.</summary>
	protected virtual void AdjustCameraAndPosition() {
		if (camera != null) {
			camera.depth = model.id + cameraDepthDelta;
		}
	}
	#endregion

	private static void SetText(UILabel label, string text) {
		if (label != null && text != null) {
			label.text = text;
		}
	}

	/// <summary>Asks the player to confirm a purchase before onConfirm runs.</summary>
	protected void AskForPurchaseConfirmation(string title, string message, Action onConfirm, Action onCancel = null) {
		PopupManager.ShowPopup(PopupDataModel.CancelOk(title, message, onConfirm, onCancel, SceneRegistry.PopUpScene));
	}

	// 初期化時に決める値.現仕様ではオブジェクト外からの設定不可
	protected PopupDataModel m_model;
	public PopupDataModel model {
		get {
			return m_model;
		}
		set {
			m_model = value ?? value;
		}
	}

	/// <summary>The model is taken as the popup loads, so it is there before Start.</summary>
	protected virtual void Awake() {
		m_model = PopupManager.CurrentPopupDM;
	}
}
