/// <summary>
/// Members are numbered 0 upward in declaration order, NONE being 0, so inserting a stage renumbers
/// every later stage.
/// </summary>
public enum ACT_MODE
{
	NONE,
	START,
	SYNC_INIT,
	LOAD_SCENE_TBL_DATA,
	LOAD_SCENE_2D,
	LOAD,
	LOAD_STAGE,
	SYNC_START,
	INIT,
	FADE_IN,
	BOSS_IN,
	STAGE_START,
	PLAY,
	SETUDAN_WAIT,
	STAGE_CLEAR_WAIT,
	TOWER_CLEAR_WAIT,
	TOWER_CLEAR_FADE,
	GAME_OVER_WAIT,
	GAME_OVER_FADE,
	STAGE_FADE_OUT,
	TERM_WAIT,
	ERROR_WAIT,
	RELEASE_STAGE,
	RELEASE,
	END_SCENE_CHANGE,
	END,
	ERROR,
	/// <summary>
	/// The last mode that still waits for the load of every player (the enemies and bosses
	/// included); ActMainCore runs the load drop-out timer up to it.
	/// </summary>
	ENEMY_BOSS_WAIT = SYNC_START
}
