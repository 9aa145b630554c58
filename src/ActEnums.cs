/// <summary>
/// Weapon categories. Members take implicit values from zero in declaration order, so insert new
/// ones at the end to keep stored or synced values stable.
/// </summary>
public enum ACT_BUKI_CATEGORY {
	SG,
	SHG,
	BZK,
	SMG,
	TMG,
	LBZ,
	MSL,
}

// Repeats ACT_EVENT of ActEnemyEventFloorEnums.cs, whose order matches CActEventMgr.s_act_event_size_tbl; the build uses that one.
#if ACT_DUPLICATE_DEFINITIONS
/// <summary>
/// Event ids carried in ActEventBase.id. The numeric value follows declaration order, so adding a
/// member anywhere but just before MAX shifts every later id and breaks agreement between peers
/// running different builds.
/// </summary>
public enum ACT_EVENT{
	NONE,
	
	GAME_OVER,
	CLEAR_OK,
	EXIT,
	START_TIME,
	ATTACK,
	ATTACK_BOSS_SYNC,
	ATTACK_BOSS_CHECK,
	ATTACK_BOSS_SYNC_OK,
	ATTACK_BOSS_SYNC_END_OK,
	ATTACK_BOSS_SKIP,
	ATTACK_BOSS,
	MOVE,
	CHANGE_TGT,
	CHANGE_TGT_YOYAKU,
	GMK_SWITCH,
	IDLE,
	CHANGE_LOCK_ON,
	BURST_ON,
	BURST_OFF,
	BURST_UPDATE,
	DAMAGE,
	DAMAGE_BOSS,
	DEAD,
	DEAD_WAIT,
	ALIVE,
	RAID_DEAD_OK,
	CLEAR_MAHOU,
	TAKARA_GET,
	ITEM_BOX_GET,
	ITEM_BOX_PL,
	SYNC_START,
	SYNC_INIT,
	SYNC_INIT_ALL,
	PL_AI,
	EN_AI,
	TGT_POS_ARRIVE,
	SET_POS,
	HELP_CALL,
	CHAT,
	COMBO_SKILL,
	SKILL_CHANGE,
	//文字UP,文字DOWN
	IKARI,
	//文字消す用
	CLEAR_MOJI,
	CLEAR_BOSS_DAMAGE_ICN,
	//文字消す用終わり
	//文字UP,文字DOWN終わり
	STOCK_GET,
	STOCK_GET_BOSS,
	NOTICE_KILLER,
	NOTICE_KILLER_BOSS,
	NOTICE_FIRST_ATK,
	NOTICE_FIRST_ATK_BOSS,
	HEAL_STONE_GET,
	V_TEND_GET,
	ACT_STAGE,
	ACT_CHARA,
	ANM_STAGE,
	ANM_CHARA,
	STOCK_LINK,
	CATCH_LOCK,
	CATCH_UNLOCK,
	THROUGH_OPEN,
	LINK_BR,
	STOCK_EX_TYPE,
	STOCK_EX_STATE,
	BACK_WPN_CHG,
	SHIELD_HP,
	CLEAR_ATTACK,
	HANA_TAMA_SPAWN,
	HANA_TAMA_SP_ADD,
	QUE_TARGET,
	SWITCH_CHANGE,
	FORCE_FLOOR_CLEAR,
	POLYGON_STAGE_APPEAR_SYNC,
	POLYGON_STAGE_CLEAR_SYNC,
	CHANGE_HITATARI,
	FR_PLAY,
	KILL_CNT,
	FALL_NEXT,
	NEXT_ENEMY,
	NEXT_IN,
	HANYOU,
	STAGE_GRAVITY,
	DOOR_IN_OPEN,
	RAID_DEAD,
	FLY_HIT_COUNT,
	EN_DEAD_ICN,
	DEBUG_SKILL_CHANGE,
	FULONG_ICE,
	CAPTURE_OK,
	CONTINUE_USE_IDX,
	CHARA_TELEPORT,
	CAPTURE_MISS,
	CONTINUE_FRIEND_REQUEST,
	CONTINUE_FRIEND_RECV,
	CONTINUE_FRIEND_SEND,
	UNIT_ASSAULT_SHIELD_OFF,
	ARRIVAL_NOTICE,		// アプフェス  - 増援登場通知
	
	/// <summary>
	/// MAX is a count sentinel, not a real event; it stays last so it equals the number of events.
	/// </summary>
	MAX
};
#endif
