/// <summary>
/// Sbyte-backed: STAGE is 0 and YUKA is 1, with MAX as the count, 2.
/// </summary>
public enum ACT_DAMAGE_STG : sbyte
{
	STAGE,
	YUKA,
	MAX
}
