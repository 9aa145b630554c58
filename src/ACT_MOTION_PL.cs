/// <summary>
/// Player motion tables. PL_HOLD is 0, the first row that the GetActMotionPl* lookups fall back to;
/// MAX is the upper bound.
/// </summary>
public enum ACT_MOTION_PL
{
	PL_HOLD = 0,
	MAX
}
