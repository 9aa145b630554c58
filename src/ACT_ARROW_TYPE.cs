/// <summary>
/// What the stage guide arrow points at. NONE is 0, no arrow.
/// </summary>
public enum ACT_ARROW_TYPE
{
	NONE,
	GOAL,
	ENEMY,
	PLAYER
}
