/// <summary>
/// Player projectile ids, the index of the player fly table. NONE (-1) is no projectile. The table's
/// size comes from its data (ActLoadData), so the upper bound MAX is the largest int and cuts no row.
/// </summary>
public enum ACT_ATTACK_PL_FLY
{
	NONE = -1,
	MAX = int.MaxValue
}
