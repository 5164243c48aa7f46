/// <summary>
/// Whose stats an amount is taken from: the caster's own (SELF) or the target's (OTHER).
/// </summary>
public enum AmountReference
{
	SELF = 0,
	OTHER = 1
}
