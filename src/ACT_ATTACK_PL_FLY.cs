/// <summary>
/// Player projectile ids, the index of the player fly table. NONE (-1) is no projectile; MAX is the
/// upper bound.
/// </summary>
public enum ACT_ATTACK_PL_FLY
{
	NONE = -1,
	MAX
}
