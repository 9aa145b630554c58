/// <summary>
/// Enemy boss AI lock tables. BO_004_001_KAKU_A1_1_LOCK is 0, the first row that
/// GetActEnbAiLockData falls back to; the table's size comes from its data (ActLoadData),
/// so the upper bound MAX is the largest int and cuts no row.
/// </summary>
public enum ACT_ENB_AI_LOCK
{
	BO_004_001_KAKU_A1_1_LOCK = 0,
	MAX = int.MaxValue
}
