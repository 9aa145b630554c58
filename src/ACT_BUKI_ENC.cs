/// <summary>
/// Same layout as ACT_ATTRIBUTE: NONE is -1, FIRE to THUNDER are 0 to 3, and MAX is 4.
/// </summary>
public enum ACT_BUKI_ENC
{
	NONE = -1,
	FIRE,
	WATER,
	WIND,
	THUNDER,
	MAX
}
