/// <summary>
/// How the player signs in.
/// </summary>
public enum AccountType
{
	GUEST,
	EMAIL,
	FACEBOOK,
}
