/// <summary>
/// Sbyte-backed damage results run from NORMAL at 0 through KAWARIMI at 5.
/// </summary>
public enum ACT_DAMAGE_TYPE : sbyte
{
	NORMAL,
	CRITICAL,
	WEEK,
	WEEK_CRITICAL,
	MISS,
	KAWARIMI
}
