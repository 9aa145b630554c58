/// <summary>
/// Which of a player's two skill sets is active.
/// </summary>
public enum ACT_SKILL_SET_TYPE
{
	TYPE_1,
	TYPE_2
}
