/// <summary>
/// Enemy projectile ids, the index of the enemy fly table. NONE (-1) is no projectile. The table's
/// size comes from its data (ActLoadData), so the upper bound MAX is the largest int and cuts no row.
/// </summary>
public enum ACT_ATTACK_EN_FLY
{
	NONE = -1,
	MAX = int.MaxValue
}
