/// <summary>
/// Enemy boss AI profile ids, read as Int16 from the placement data. NONE is -1, an empty boss slot;
/// MAX is the count of profiles.
/// </summary>
public enum ACT_ENB_AI : short
{
	NONE = -1,
	/// <summary>
	/// The first boss AI: GetActEnbAiData takes it as the lower bound and falls back to it.
	/// </summary>
	BO_004_001_KAKU_A1_1 = 0,
	BOSS_ADZ_R4,
	BOSS_APS_R6,
	BOSS_BGZ_R8,
	BOSS_GP2_R10,
	BOSS_PRV_R10,
	BOSS_PSY,
	BOSS_DST,
	BOSS_WZE_MID,
	BOSS_QUB,
	MAX
}
