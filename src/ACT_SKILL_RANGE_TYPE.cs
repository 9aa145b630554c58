/// <summary>
/// Shape of a skill range, read as Int16: CIRCLE (0) or DONUT.
/// </summary>
public enum ACT_SKILL_RANGE_TYPE : short
{
	CIRCLE,
	DONUT
}
