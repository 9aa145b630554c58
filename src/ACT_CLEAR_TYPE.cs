/// <summary>
/// Five clear outcomes run from NONE at 0 through SETUDAN at 4.
/// </summary>
public enum ACT_CLEAR_TYPE
{
	NONE,
	STAGE,
	TOWER,
	GAME_OVER,
	SETUDAN
}
