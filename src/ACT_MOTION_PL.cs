/// <summary>
/// Player motion tables. PL_HOLD is 0, the first row that the GetActMotionPl* lookups fall back to;
/// the table's size comes from its data (ActLoadData),
/// so the upper bound MAX is the largest int and cuts no row.
/// </summary>
public enum ACT_MOTION_PL
{
	PL_HOLD = 0,
	MAX = int.MaxValue
}
