/// <summary>
/// Enemy boss attack ids, read as Int16. GAPL_TENMA_A1_S1 is 0, the first row that
/// GetActAttackEnemyBossData falls back to; CHARACTER_MAX is the upper bound.
/// </summary>
public enum ACT_ATTACK_ENB : short
{
	GAPL_TENMA_A1_S1 = 0,
	CHARACTER_MAX
}
