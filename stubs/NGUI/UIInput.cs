// Stand-in for NGUI's UIInput: a text field's value shown in its label, or its default text when empty; no keyboard.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	/// The label that shows the text.
	public UILabel label;

	[SerializeField]
	string mValue = "";

	[SerializeField]
	string mDefaultText = "";

	/// The text typed in.
	public string value
	{
		get { return mValue; }
		set
		{
			mValue = value ?? "";
			UpdateLabel();
		}
	}

	/// The text the label shows while the value is empty.
	public string defaultText
	{
		get { return mDefaultText; }
		set
		{
			mDefaultText = value ?? "";
			UpdateLabel();
		}
	}

	void UpdateLabel()
	{
		if (label != null)
		{
			label.text = mValue.Length > 0 ? mValue : mDefaultText;
		}
	}
}
