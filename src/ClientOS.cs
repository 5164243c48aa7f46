/// <summary>
/// The platforms the client is built for; AppConfig.clientOS holds one of these names.
/// </summary>
public enum ClientOS
{
	android,
	ios,
	amazon,
}
