/// <summary>
/// Enemy attack hits. COEN_ORK_001_A1_A is 0, the first row that GetActAttackEnHitData falls back to;
/// the table's size comes from its data (ActLoadData), so the upper bound HIT_MAX is the largest int
/// and cuts no row.
/// </summary>
public enum ACT_ATTACK_EN_HIT
{
	COEN_ORK_001_A1_A = 0,
	HIT_MAX = int.MaxValue
}
