/// <summary>
/// Side of the conflict. NONE means no side (or "use the saved side" where a side is overridden),
/// NEUTRAL is the player's side before choosing one. LIGHT is another name for LIGHT_SIDE; it is
/// declared after it so that the value prints as LIGHT_SIDE.
/// </summary>
public enum ForceSide
{
	NONE = 0,
	LIGHT_SIDE = 1,
	LIGHT = 1,
	DARK_SIDE = 2,
	NEUTRAL = 3
}
