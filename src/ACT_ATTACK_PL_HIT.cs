/// <summary>
/// Player attack hits. COLI_GENG_WAVE_A1_A is 0, the first row that GetActAttackPlHitData falls back
/// to; HIT_MAX is the upper bound.
/// </summary>
public enum ACT_ATTACK_PL_HIT
{
	COLI_GENG_WAVE_A1_A = 0,
	HIT_MAX
}
