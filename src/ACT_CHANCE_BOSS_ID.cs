/// <summary>
/// Stored as sbyte: four elements at 0 to 3, ten other kinds up to 13, and MAX at 14.
/// </summary>
public enum ACT_CHANCE_BOSS_ID : sbyte
{
	NONE = -1,
	FIRE,
	WATER,
	WIND,
	THUNDER,
	STAGGER,
	POISON,
	FLINCH,
	PARALYSIS,
	FREEZE,
	STUN,
	SLEEP,
	BURN,
	KB,
	CURSE,
	MAX
}
