/// <summary>
/// Three values: NONE at 0, then WAIT at 1 and REVIVE at 2.
/// </summary>
public enum ACT_CATCH_EN_TYPE
{
	NONE,
	WAIT,
	REVIVE
}
