using UnityEngine;

/// <summary>
/// Base for popups. The default button handlers pass this popup's model to Presentor, and
/// subclasses may replace them.
/// </summary>
public abstract class PopupController : MonoBehaviour {

	/// <summary>
	/// 派生クラスであるならば以下の関数を記述した上で派生クラスを実装しなくてはいけない
	/// </summary>
	#region Template Methods
	protected abstract void Start();
	public virtual void OnLeftButton() { Presentor.OnLeftButton(model); }
	public virtual void OnRightButton() { Presentor.OnRightButton(model); }
	#endregion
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
}
