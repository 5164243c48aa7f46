using UnityEngine;

/// <summary>
/// Localization component. Attach to a widget containing the key that's present in the localization file.
/// </summary>

[RequireComponent(typeof(UIWidget))]
public class UIAppLocalize : MonoBehaviour {
	/// <summary>
	/// What value to use in the localization lookup.
	/// </summary>
	public string key;	
	
	bool mStarted = false;

	void OnLocalize () { Localize(); }

	void OnEnable() {
		// Only after Start, so the first localisation happens once the singleton is ready.
		if (this.mStarted && Singleton<AppLocalization>.instance != null) Localize();
	}

	void Start () {
		this.mStarted = true;
		if (Singleton<AppLocalization>.instance != null) Localize();
	}

	public void Localize() {
		AppLocalization appLocale = Singleton<AppLocalization>.instance;
		UILabel lbl = GetComponent<UIWidget>() as UILabel;
		UISprite sp = GetComponent<UIWidget>() as UISprite;


		// With no key, the label's own text is used as the key and stored, so later calls reuse
		// it.
		if (string.IsNullOrEmpty(this.key) && lbl != null) {
			this.key = lbl.text;
		}

		string val	= !string.IsNullOrEmpty(this.key) ? appLocale.Get(this.key) : string.Empty;

		if (lbl != null) {
			UIInput input = NGUITools.FindInParents<UIInput>(lbl.gameObject);

			// A label that serves as an input's label gets the text as placeholder, so typed text
			// isn't replaced.
			if (input != null && input.label == lbl) {
				input.defaultText = val;
			} else {
				lbl.text = val;
			}
		}
		else if (sp != null) {
			// For sprites the localised value is a sprite name, and the size is reset to match it.
			sp.spriteName = val;
			sp.MakePixelPerfect();
		}
	}
}
