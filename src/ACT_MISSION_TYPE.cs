/// <summary>
/// Lists the normal and boss mission kinds; MAX takes the value 2, the number of kinds before it.
/// </summary>
public enum ACT_MISSION_TYPE
{
	NORMAL,
	BOSS,
	MAX
}
