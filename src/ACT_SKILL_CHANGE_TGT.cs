/// <summary>
/// What a skill changes, read as SByte from the skill data. NONE is 0, no change.
/// </summary>
public enum ACT_SKILL_CHANGE_TGT : sbyte
{
	NONE,
	DAMAGE,
	CRITICAL,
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
	RANGE,
	STATUS_CHANGE_TIME
}
