/// <summary>
/// Player attack ids, read as Int16. PLCL_MIKI_120_A1_S1 is 0, the first row that
/// GetActAttackPlayerData falls back to. The table's size comes from its data (ActLoadData), so
/// the upper bound CHARACTER_MAX is the largest Int16 and cuts no row.
/// </summary>
public enum ACT_ATTACK_PL : short
{
	PLCL_MIKI_120_A1_S1 = 0,
	CHARACTER_MAX = short.MaxValue
}
