/// <summary>
/// Attack requests (ActManipulateAttack.type) of the five skill slots, 0 to 4 in slot order;
/// -1 is no request. CActPlayer indexes m_cool_down_timer with them.
/// </summary>
public enum ActionPlControlHugaType
{
	SKILL_A = 0,
	SKILL_B,
	SKILL_C,
	SKILL_D,
	SKILL_E
}
