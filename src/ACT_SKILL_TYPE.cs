/// <summary>
/// Whether a stocked skill is a skill (0) or an item. Cast from the type of the server skill
/// parameters.
/// </summary>
public enum ACT_SKILL_TYPE
{
	SKILL,
	ITEM
}
