/// <summary>
/// State of aiming a skill. 0 is not aiming, so SELECT (choosing the range by touch) is 1.
/// </summary>
public enum ACT_SKILL_CONTROL_STATE
{
	SELECT = 1
}
