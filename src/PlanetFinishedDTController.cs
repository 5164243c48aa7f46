/*
 * Fills two labels from positional parameters: the first as a localization parameter, the second
 * as plain text.
 */
using UnityEngine;

public class PlanetFinishedDTController : MonoBehaviour 
{
	public UILabel remainingAmount;
	public UILabel unlockAmount;

	public void Configure(params object[] p)
	{
		if (p.Length > 0)
		{
			remainingAmount.SetLocalizationParameters(new object[] {p[0]});
		}

		if (p.Length > 1)
		{
			unlockAmount.text = p[1].ToString();
		}
	}
}
