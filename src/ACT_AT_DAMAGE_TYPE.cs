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
	ICON_COUNT,
	/// <summary>
	/// Names the damage calculation in CActCharaBase uses: PHYSICS and HEAL are PHYSICAL and
	/// KAIHUKU (heal); the fixed-damage kinds follow ICON_COUNT, which keeps its value.
	/// </summary>
	PHYSICS = PHYSICAL,
	HEAL = KAIHUKU,
	HP_3_RATE = ICON_COUNT + 1,
	HUNDOU_99,
	TIKEI
}
