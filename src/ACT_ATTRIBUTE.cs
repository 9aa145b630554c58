/// <summary>
/// Four elements are numbered 0 to 3; NONE is -1, and MAX counts them as 4.
/// </summary>
public enum ACT_ATTRIBUTE
{
	NONE = -1,
	FIRE,
	WATER,
	WIND,
	THUNDER,
	MAX
}
