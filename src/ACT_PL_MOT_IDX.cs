/// <summary>
/// Index of CActCharaBase.m_st_change_time for a player: the timers of the hit motions (stopped,
/// normal hit, rolling). They are slots 1 to 3, the hit timers CActFlyManager.GetOwnerSlowRate reads;
/// an enemy uses slots 2 and 3 as ACT_ST_SPECIAL.KURAI and ROUND.
/// </summary>
public enum ACT_PL_MOT_IDX
{
	HIT_DEAD = 1,
	HIT_FORCE,
	HIT_ROLL
}
