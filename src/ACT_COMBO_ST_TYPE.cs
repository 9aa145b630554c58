/// <summary>
/// Sbyte-backed combo kinds: NONE at 0, then values 1 to 3.
/// </summary>
public enum ACT_COMBO_ST_TYPE : sbyte
{
	NONE,
	RENGEKI_ALL,
	RENGEKI_HIT,
	HIT_COUNT
}
