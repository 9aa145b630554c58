/// <summary>
/// Enemy attack hits. COEN_ORK_001_A1_A is 0, the first row that GetActAttackEnHitData falls back to;
/// HIT_MAX is the upper bound.
/// </summary>
public enum ACT_ATTACK_EN_HIT
{
	COEN_ORK_001_A1_A = 0,
	HIT_MAX
}
