/// <summary>
/// Quality of a hero (its level cap record): a basic hero or a premium one.
/// </summary>
public enum Quality
{
	Basic = 0,
	Premium = 1
}
