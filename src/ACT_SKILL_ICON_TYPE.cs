/// <summary>
/// Skill icon shapes, read as Int16 from the skill data. NONE is 0, the first row of
/// CActPlayerSkillIconData; the rest follow the switch in ActUIScript.SetSkillIcon.
/// </summary>
public enum ACT_SKILL_ICON_TYPE : short
{
	NONE,
	SLASH,
	SLASH_AREA,
	SHOOT,
	SHOOT_AREA,
	BOMB,
	STAN,
	ATK_UP,
	ATK_UP_AREA,
	DEF_UP,
	DEF_UP_AREA,
	DASH_UP,
	DASH_UP_AREA,
	REPAIR,
	REPAIR_AREA,
	FUNNEL,
	TRANSFORM,
	HP_UP_PL,
	EN_UP_PL,
	ATK_UP_PL,
	DEF_UP_PL,
	DASH_UP_PL
}
