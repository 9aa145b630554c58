/// <summary>
/// How a skill value is counted: PERCENTAGE, RITU (a rate) or SEISUU (a whole number). Cast from the
/// num_type of the server skill parameters.
/// </summary>
public enum ACT_SKILL_NUM_TYPE
{
	PERCENTAGE,
	RITU,
	SEISUU
}
