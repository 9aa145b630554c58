/// <summary>
/// Sbyte-backed death states run from NONE at 0 to ALIVE at 4.
/// </summary>
public enum ACT_DEAD_STATE : sbyte
{
	NONE,
	DEAD_WAIT,
	SELF_LOCK,
	FRIEND_LOCK,
	ALIVE
}
