/// <summary>
/// Player attack hits. COLI_GENG_WAVE_A1_A is 0, the first row that GetActAttackPlHitData falls back
/// to. The table's size comes from its data (ActLoadData), so the upper bound HIT_MAX is the largest
/// int and cuts no row.
/// </summary>
public enum ACT_ATTACK_PL_HIT
{
	COLI_GENG_WAVE_A1_A = 0,
	HIT_MAX = int.MaxValue
}
