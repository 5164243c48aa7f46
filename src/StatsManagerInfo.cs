using UnityEngine;

/// <summary>
/// The summed bonus to one stat: an amount added to the base value and a factor on top, so
/// ApplyStats(v) is (v + statPlus) * (1 + statFactor). Factors add up rather than multiply.
/// </summary>
public class StatsManagerInfo
{
	public float statPlus;
	public float statFactor;

	public bool modified
	{
		get { return statPlus != 0f || statFactor != 0f; }
	}

	/// <summary>
	/// Adds one bonus: a percentage (a fraction, 0.1 for 10%) to the factor, anything else to
	/// the amount.
	/// </summary>
	public void Add(AmountType amountType, float value)
	{
		if (amountType == AmountType.PERCENTAGE)
		{
			statFactor += value;
		}
		else
		{
			statPlus += value;
		}
	}

	public float ApplyStats(float value)
	{
		return (value + statPlus) * (1f + statFactor);
	}

	/// <summary>
	/// ApplyStats truncated to a whole number, for stats shown as integers.
	/// </summary>
	public int ApplyStatsToInt(float value)
	{
		return (int)ApplyStats(value);
	}
}
