/// <summary>
/// Catch colours start with NONE at 0, then GREEN, RED and BLUE.
/// </summary>
public enum ACT_CATCH_COL
{
	NONE,
	GREEN,
	RED,
	BLUE
}
