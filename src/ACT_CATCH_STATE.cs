/// <summary>
/// Catch states run from 0 to 3; CATCH_NONE is an alias of NONE, 0.
/// </summary>
public enum ACT_CATCH_STATE
{
	NONE,
	CATCH_LIVE,
	CATCH_WAIT,
	CATCH_OK,
	CATCH_NONE = NONE
}
