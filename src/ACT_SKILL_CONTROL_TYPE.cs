/// <summary>
/// How a skill is aimed, read as Int16. NORMAL fires on the button; RANGE_SELECT waits for a tap
/// inside the skill's range (CActPlayer.m_skill_control_state SELECT, requests 12 and 13).
/// </summary>
public enum ACT_SKILL_CONTROL_TYPE : short
{
	NORMAL = 0,
	RANGE_SELECT
}
