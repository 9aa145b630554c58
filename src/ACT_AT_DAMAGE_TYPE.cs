/// <summary>
/// Backed by sbyte, so values must stay within -128 to 127.
/// </summary>
public enum ACT_AT_DAMAGE_TYPE : sbyte
{
	PHYSICAL,
	BEAM,
	KAIHUKU,
	DIRECT,
	PERCENTAGE,
	/// <summary>
	/// Its position gives the number of kinds before it, five.
	/// </summary>
	ICON_COUNT
}
