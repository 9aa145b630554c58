/// <summary>
/// Player attack ids, read as Int16. PLCL_MIKI_120_A1_S1 is 0, the first row that
/// GetActAttackPlayerData falls back to; CHARACTER_MAX is the upper bound.
/// </summary>
public enum ACT_ATTACK_PL : short
{
	PLCL_MIKI_120_A1_S1 = 0,
	CHARACTER_MAX
}
