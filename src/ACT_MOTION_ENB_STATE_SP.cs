/// <summary>
/// Gives special motion states fixed, consecutive negative values from -1000 to -982, so none of
/// them equals zero or any positive number.
/// </summary>
public enum ACT_MOTION_ENB_STATE_SP
{
	AI_RUN = -1000,
	AI_WALK_FRONT = -999,
	AI_WALK_BACK = -998,
	AI_WALK_LEFT = -997,
	AI_WALK_RIGHT = -996,
	AI_IDLE = -995,
	EX1 = -994,
	EX2 = -993,
	EX3 = -992,
	EX4 = -991,
	EX5 = -990,
	EX6 = -989,
	EX7 = -988,
	EX8 = -987,
	EX9 = -986,
	EX10 = -985,
	AI_TITAN_SIDE = -984,
	AI_TITAN_CENTER = -983,
	AI_TITAN_CHARGE = -982
}
