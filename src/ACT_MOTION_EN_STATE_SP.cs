/// <summary>
/// Special AI actions of an enemy, stored in the AI data where a motion state would be. As in
/// ACT_MOTION_ENB_STATE_SP they run from -1000 upward, so they never meet a motion state (0 and up)
/// or ACT_MOTION_EN_STATE.NONE (-1); CActEnemy only plays an action that is 0 or more.
/// </summary>
public enum ACT_MOTION_EN_STATE_SP
{
	AI_RUN = -1000,
	AI_WALK_FRONT = -999,
	AI_WALK_BACK = -998,
	AI_WALK_LEFT = -997,
	AI_WALK_RIGHT = -996,
	AI_INIT = -995,
	AI_CATCH = -994,
	AI_CATCH_LIVE = -993,
	AI_FRONT = -992,
	AI_FRONT_LOCK = -991,
	AI_VERNIER = -990,
	AI_VERNIER_BACK = -989,
	AI_VERNIER_LEFT = -988,
	AI_VERNIER_RIGHT = -987,
	/// <summary>
	/// AI_WARIKOMI_PLAY, AI_LOOP_PLAY and AI_ATTACK_PLAY are consecutive: the action minus
	/// AI_WARIKOMI_PLAY is the special-AI slot 0 to 2 (ACT_AI_EX_COUNT_MAX).
	/// </summary>
	AI_WARIKOMI_PLAY = -986,
	AI_LOOP_PLAY = -985,
	AI_ATTACK_PLAY = -984
}
