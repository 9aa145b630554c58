/// <summary>
/// Skill slot (frame) of a player. The slots follow the attack buttons of ACT_BUTTON from ATK_MAIN:
/// ActMainCore shows the charge of slots 2 to 4, the three skill buttons. NONE (-1) is no slot.
/// </summary>
public enum ACT_SKILL_WAKU
{
	NONE = -1,
	ATK_SUB = 1,
	ATK_SKILL_1,
	ATK_SKILL_2,
	ATK_SKILL_3
}
