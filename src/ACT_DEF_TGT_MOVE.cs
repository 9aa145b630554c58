/// <summary>
/// Three values: NONE at 0, PROB at 1 and ENEMY at 2.
/// </summary>
public enum ACT_DEF_TGT_MOVE
{
	NONE,
	PROB,
	ENEMY
}
