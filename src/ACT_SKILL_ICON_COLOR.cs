/// <summary>
/// Skill icon colours, read as Int16 from the skill data. NONE is 0, the first row of
/// CActPlayerSkillIconData.
/// </summary>
public enum ACT_SKILL_ICON_COLOR : short
{
	NONE,
	YELLOW,
	GREEN
}
