/// <summary>
/// When an effect's sound plays: as the effect starts, or when it fires.
/// </summary>
public enum SoundAssetStart
{
	ON_START = 0,
	ON_FIRE = 1
}
