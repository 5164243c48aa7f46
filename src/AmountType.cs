/// <summary>
/// How an amount's value is applied: as an absolute value, a percentage or a quantity.
/// </summary>
public enum AmountType
{
	ABSOLUTE = 0,
	PERCENTAGE = 1,
	QUANTITY = 2
}
