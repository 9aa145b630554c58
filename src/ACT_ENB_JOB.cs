/// <summary>
/// Enemy boss jobs (models), the index of the boss data tables; MAX is their count.
/// </summary>
public enum ACT_ENB_JOB
{
	/// <summary>
	/// The first boss job: GetActEnemyBossData takes it as the lower bound and falls back to it.
	/// </summary>
	COPL_TENMA = 0,
	BGZ_1,
	BOSS_APS,
	ADZ_1,
	GP2_1,
	PRV_1,
	PSY_1,
	DST_1,
	QUB_1,
	SZB_1,
	WZE_1,
	TNX_1,
	MAX
}
