/// <summary>
/// Pad buttons of the skills. SKILL_A is 4, ACT_BUTTON.ATK_MAIN: skill slot n uses button SKILL_A + n,
/// the attack buttons 4 to 8 of ActPad.
/// </summary>
public enum ActionButton
{
	SKILL_A = 4
}
