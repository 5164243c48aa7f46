/// <summary>
/// A data class whose name and description come from the localization tables.
/// </summary>
public interface ILocalizedName
{
	string name { get; }
	string description { get; }
}
