/// <summary>
/// Priority of a motion state, compared as a number with the prio of ActMotionPlayerState and
/// ActMotionEnemyState. MOVE and ATTACK are 2 and 3 as in ACT_PRIO_PL and ACT_PRIO_EN; the higher
/// priorities follow.
/// </summary>
public enum ACT_MOTION_PL_STATE_PRIO
{
	MOVE = 2,
	ATTACK,
	CANCEL,
	STATE_FORCE,
	DEAD
}
