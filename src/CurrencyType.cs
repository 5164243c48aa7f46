/// <summary>
/// Kind of currency. Only TOKEN is named by the game; it is 1 so that a currency with no type (0)
/// is not a token.
/// </summary>
public enum CurrencyType
{
	TOKEN = 1
}
