/// <summary>
/// Ten buttons are indexed 0 to 9; MAX is their count, 10.
/// </summary>
public enum ACT_BUTTON
{
	LEFT,
	RIGHT,
	UP,
	DOWN,
	ATK_MAIN,
	ATK_SUB,
	ATK_SKILL_1,
	ATK_SKILL_2,
	ATK_SKILL_3,
	VERNIER,
	MAX
}
