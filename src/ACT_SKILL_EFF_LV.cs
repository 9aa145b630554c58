/// <summary>
/// Skill effect level, read as Int16. LV1 is 0: Sim2Actplay stores effect_level - 1 clamped to 0..2.
/// NONE (-1) is no level.
/// </summary>
public enum ACT_SKILL_EFF_LV : short
{
	NONE = -1,
	LV1 = 0
}
