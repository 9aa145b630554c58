/// <summary>
/// Enemy projectile ids, the index of the enemy fly table. NONE (-1) is no projectile; MAX is the
/// upper bound.
/// </summary>
public enum ACT_ATTACK_EN_FLY
{
	NONE = -1,
	MAX
}
