/// <summary>
/// Enemy boss attack ids, read as Int16. GAPL_TENMA_A1_S1 is 0, the first row that
/// GetActAttackEnemyBossData falls back to. The table's size comes from its data (ActLoadData), so
/// the upper bound CHARACTER_MAX is the largest Int16 and cuts no row.
/// </summary>
public enum ACT_ATTACK_ENB : short
{
	GAPL_TENMA_A1_S1 = 0,
	CHARACTER_MAX = short.MaxValue
}
