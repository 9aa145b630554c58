/// <summary>
/// Sbyte-backed hit modes run from NORMAL at 0 to FIXED at 5.
/// </summary>
public enum ACT_DAMAGE_HIT : sbyte
{
	NORMAL,
	FORCE_HIT,
	FORCE_HIT_MUTEKI,
	RESIVE_DAMAGE,
	CONTINUE,
	FIXED
}
