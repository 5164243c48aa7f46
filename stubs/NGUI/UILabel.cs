// Stand-in for NGUI's UILabel: keeps its text (formatted with its localization parameters) and colour; draws nothing.
using System;
using System.Globalization;
using UnityEngine;

public class UILabel : UIWidget
{
	/// Printed size of one character and one line in local units, since no font is loaded.
	const float CharWidth = 8f;
	const float LineHeight = 16f;

	[SerializeField]
	string mText = "";

	object[] mParams;

	/// The text as shown: the text set, with {0}, {1}… replaced by the localization parameters when some were set.
	public string text
	{
		get
		{
			if (mParams == null || mParams.Length == 0)
			{
				return mText;
			}
			try
			{
				return string.Format(CultureInfo.CurrentCulture, mText, mParams);
			}
			catch (FormatException)
			{
				return mText;
			}
		}
		set
		{
			mText = value ?? "";
		}
	}

	/// Sets the values for the placeholders of the label's text; they stay applied when the text changes (e.g. on localization).
	public void SetLocalizationParameters(params object[] parameters)
	{
		mParams = parameters;
	}

	/// Size of the shown text in local units, from its longest line and its line count.
	public Vector2 printedSize
	{
		get
		{
			string shown = text;
			if (shown.Length == 0)
			{
				return Vector2.zero;
			}
			string[] lines = shown.Split('\n');
			int longest = 0;
			foreach (string line in lines)
			{
				longest = Math.Max(longest, line.Length);
			}
			return new Vector2(longest * CharWidth, lines.Length * LineHeight);
		}
	}
}
