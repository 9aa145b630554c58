/*
 * Plain value types with public fields: a few geometry shapes (a position with a level, a hit
 * area, a line, a four-point plane) and one payload struct per event. ActEventBase carries an
 * ACT_EVENT id, a byte unique_id, a flag and the sender's player id. Each ActEvent_ struct is
 * named after an ACT_EVENT member and holds only that event's own data. Characters are named
 * throughout by an ACT_CHARA_TYPE plus an int index.
 */
using UnityEngine;
using System.Xml.Serialization;

public struct ActComSphere
{
	// 位置
	public Vector3			pos;
	// レベル
	public int				level;
}

/// <summary>
/// Centre and radius of a hit area; the struct itself does not check that radius is non-negative.
/// </summary>
public struct ActHitColi
{
	public Vector3			pos;
	public float			radius;
}

public struct ActLine
{
	public Vector3			start;
	public Vector3			end;
}

/// <summary>
/// Four points stored as given; the struct does not check that they are coplanar or in any
/// particular order.
/// </summary>
public struct ActPlane
{
	public Vector3			pos1;
	public Vector3			pos2;
	public Vector3			pos3;
	public Vector3			pos4;
}

/// <summary>
/// id names which event the data belongs to; unique_id is a byte, so it only spans 0 to 255.
/// </summary>
public struct ActEventBase
{
	public byte				unique_id;
	public ACT_EVENT		id;
	public ACT_EVENT_FLAG	flag;
	public int				send_player_id;
};

public struct ActEvent_NONE
{
	public byte				dummy;		// 無い子いない
};

public struct ActEvent_SYNC_INIT
{
	//!< プレイヤーID
	public int				player_idx;
	//!< プレイヤー職
	public ACT_PL_JOB		job;
}

/// <summary>
/// job is an array, so it is null in a new or default ActEvent_SYNC_INIT_ALL until assigned. The
/// MarshalAs attribute sets six elements only for marshalling and neither allocates nor limits the
/// managed array.
/// </summary>
public struct ActEvent_SYNC_INIT_ALL
{
	//!< タワー
	public int				tower;
	//!< 回廊
	public int				kaisou;
	//!< プレイヤー職
	[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 6)]	// six slots: .NET sizes an array field only with a fixed length
	public ACT_PL_JOB[]		job;
}

/// <summary>
/// time_tick is a long, so it holds tick counts beyond the int range.
/// </summary>
public struct ActEvent_START_TIME
{
	//!< 再開ティック
	public long				time_tick;
};

public struct ActEvent_EXIT
{
	//!< プレイヤーID
	public int				player_idx;
}

public struct ActEvent_GAME_OVER
{
	//!< プレイヤーID
	public int				player_idx;
}

public struct ActEvent_CLEAR_OK
{
	//!< プレイヤーID
	public int				player_idx;
}

public struct ActEvent_CLEAR_MAHOU
{
	//!< プレイヤーID
	public int				player_idx;
}

public struct ActEvent_SYNC_START
{
	//!< プレイヤーID
	public int				player_idx;
}

public struct ActEvent_MOVE
{
	public ACT_CHARA_TYPE	chara_type;
	public int				chara_idx;
	public MANI_MOVE_TYPE	move_type;
	public Vector3			tgt_pos;
	public float			speed;
	public float			rot_y;
	public Vector3			hosei_pos;
}

/// <summary>
/// The fields from hp_state to tgt_chara_node follow the order of ATK_PL_HANYOU, slots 0 to 4.
/// </summary>
public struct ActEvent_ATTACK
{
	//!< 思考対象
	public ACT_CHARA_TYPE	chara_type;
	public int				chara_idx;
	public int				attack_type;
	public float			rot_y;
	public float			pad_rot_y;
	public int				wait_time;
	//!< 汎用1
	public int				hp_state;
	//!< 汎用2
	public byte				pad_rot_nutral;
	//!<ターゲットキャラタイプ
	public ACT_CHARA_TYPE	tgt_chara_type;
	//!<ターゲットキャラインデックス
	public int				tgt_chara_idx;
	//!<ターゲットキャラノード
	public ACT_NODE			tgt_chara_node;
	//!<スキルタップ枠ID
	public ACT_SKILL_WAKU	tap_skill_waku_id;
	//!<スキル座標
	public Vector3			tap_pos;
};

/// <summary>
/// Ten untyped int slots, hanyou_0 to hanyou_9; ATK_ENB_HANYOU names six indices, 0 to 5, which
/// fall inside this range. A field named attack_uniq also appears in the ATTACK_BOSS_CHECK,
/// ATTACK_BOSS_SYNC, DAMAGE and DAMAGE_BOSS payloads.
/// </summary>
public struct ActEvent_ATTACK_BOSS
{
	//!<思考対象
	public int				chara_idx;
	public int				attack_type;
	public int				attack_uniq;
	public int				hanyou_0;
	//!< 汎用1
	public int				hanyou_1;
	//!< 汎用2
	public int				hanyou_2;
	
	public int				hanyou_3;
	public int				hanyou_4;
	public int				hanyou_5;
	public int				hanyou_6;
	public int				hanyou_7;
	public int				hanyou_8;
	public int				hanyou_9;
};

public struct ActEvent_ATTACK_BOSS_CHECK
{
	//!<プレイヤーインデックス
	public int				player_idx;
	//!<ボスインデックス
	public int				boss_idx;
	/// <summary>
	/// An sbyte-backed step of the ACT_SYNC_ATTACK_STATE handshake; a default value is NONE (also
	/// named NO_DATA), which is 0.
	/// </summary>
	public ACT_SYNC_ATTACK_STATE sync_attack_state;
	public int				attack_uniq;
	public int				tgt_idx;
};

public struct ActEvent_ATTACK_BOSS_SYNC
{
	//!<思考対象
	public int				chara_idx;
	public int				attack_uniq;
};

public struct ActEvent_ATTACK_BOSS_SYNC_OK
{
	//!< ボスインデックス
	public int				chara_idx;
};

public struct ActEvent_ATTACK_BOSS_SYNC_END_OK
{
	//!< ボスインデックス
	public int				chara_idx;
};

public struct ActEvent_ATTACK_BOSS_SKIP
{
	//!< プレイヤーID
	public int		player_idx;
	//!< ボスID
	public int		boss_idx;
};

public struct ActEvent_CHANGE_TGT
{
	public ACT_CHARA_TYPE	chara_type;
	public int				chara_idx;
	public int				player_idx;
};

/// <summary>
/// Same three fields as ActEvent_CHANGE_TGT, so the data alone does not say which of the two events
/// it is.
/// </summary>
public struct ActEvent_CHANGE_TGT_YOYAKU
{
	public ACT_CHARA_TYPE	chara_type;
	public int				chara_idx;
	public int				player_idx;
};

public struct ActEvent_GMK_SWITCH
{
	public int				player_idx;
	public int				switch_idx;
};

public struct ActEvent_IDLE
{
	//!<思考対象
	public ACT_CHARA_TYPE	chara_type;
	public int				chara_idx;
};

/// <summary>
/// Names two characters, chara_type/chara_idx and damage_chara_type/damage_chara_idx. force_zero is
/// a bool here but an int in ActEvent_DAMAGE_BOSS, so copying between the two needs a conversion.
/// </summary>
public struct ActEvent_DAMAGE
{
	public ACT_CHARA_TYPE	chara_type;
	public int				chara_idx;
	public ACT_CHARA_TYPE	damage_chara_type;
	public int				damage_chara_idx;
	public int				attack_uniq;
	//!< キャラクタID
	public int				attack_char_id;
	//!< 攻撃ヒットID
	public int				attack_hit_id;
	public float			hukitobi_rot_y;
	public bool				force_zero;
	public ACT_BUKI_ENC		buki_enc;
	public ACT_BUKI_ENC		enchant_hit;
	public int				damage;
	public int				damage_rand;
	public ACT_DAMAGE_TYPE	damage_type;
	public byte				drain;
	public ACT_GUARD_FLAG	guard_type;
	public ACT_FB_TYPE		fb_type;
	public bool				s_armor;
	public byte				yarare_atk_prob;
	//!< プレイヤースキルID
	public ACT_PL_SKILL		skill_id;
	public float			hit_rot_y;
	public float			hit_kyori_rate;
	public int				combo;
	/// <summary>
	/// Ten status-ailment bytes, each 0 to 255, one per ACT_ST_PARAM member in the same order from
	/// STAGGER (0) to CURSE (9). ActEvent_DAMAGE_BOSS ends with the same run.
	/// </summary>
	public byte				st_param_stagger;
	public byte				st_param_poison;
	public byte				st_param_flinch;
	public byte				st_param_paralysis;
	public byte				st_param_freeze;
	public byte				st_param_stun;
	public byte				st_param_sleep;
	public byte				st_param_burn;
	public byte				st_param_kb;
	public byte				st_param_curse;
};

/// <summary>
/// Compared with ActEvent_DAMAGE, it adds damage_parts, chance_damage_off and is_raid_dead, and has
/// no guard_type or yarare_atk_prob.
/// </summary>
public struct ActEvent_DAMAGE_BOSS
{
	public ACT_CHARA_TYPE	chara_type;
	public int				chara_idx;
	public ACT_CHARA_TYPE	damage_chara_type;
	public int				damage_chara_idx;
	public int				attack_uniq;
	//!< キャラクタID
	public int				attack_char_id;
	//!< 攻撃ヒットID
	public int				attack_hit_id;
	public float			hukitobi_rot_y;
	public int				force_zero;
	public int				damage_parts;
	public ACT_BUKI_ENC		buki_enc;
	public ACT_BUKI_ENC		enchant_hit;
	public int				damage;
	public int				damage_rand;
	public ACT_DAMAGE_TYPE	damage_type;
	public byte				drain;
	public bool				s_armor;
	public ACT_FB_TYPE		fb_type;
	public ACT_PL_SKILL		skill_id;
	public bool				chance_damage_off;
	public float			hit_rot_y;
	public float			hit_kyori_rate;
	public bool				is_raid_dead;
	public int				combo;
	public byte				st_param_stagger;
	public byte				st_param_poison;
	public byte				st_param_flinch;
	public byte				st_param_paralysis;
	public byte				st_param_freeze;
	public byte				st_param_stun;
	public byte				st_param_sleep;
	public byte				st_param_burn;
	public byte				st_param_kb;
	public byte				st_param_curse;
};

public struct ActEvent_DEAD
{
	public ACT_CHARA_TYPE	chara_type;
	public int				chara_idx;
	public int				unsummon;
};


public struct ActEvent_DEAD_WAIT
{
	//!<思考対象
	public ACT_CHARA_TYPE	chara_type;
	public int				chara_idx;
};

public struct ActEvent_ALIVE
{
	public ACT_CHARA_TYPE	chara_type;
	public int				chara_idx;
	/// <summary>
	/// Shares its name with a field in the CONTINUE_FRIEND events, where the field comment gives -1
	/// as unusable.
	/// </summary>
	public int				resurrect_use_idx;
};

public struct ActEvent_RAID_DEAD_OK
{
	public int				chara_idx;
}

//!< 宝箱ゲット
public struct ActEvent_TAKARA_GET
{
	public byte				takara_idx;
	public byte				idx;
};

//!< アイテムボックスゲット
public struct ActEvent_ITEM_BOX_GET
{
	public byte				idx;
	public byte				rank;
};

//!< アイテムボックス使用
public struct ActEvent_ITEM_BOX_PL
{
	public byte				idx;
}

public struct ActEvent_COMBO_SKILL
{
	public ACT_PL_SKILL		skill_id;
	public ACT_SKILL_WAKU	skill_waku;
};

public struct ActEvent_SKILL_CHANGE
{
	public ACT_SKILL_SET_TYPE	skill_set_type;
};

public struct ActEvent_CHAT
{
	public int				player_idx;
	public ACT_CHAT_ID		chat_id;
};

public struct ActEvent_HELP_CALL
{
	public int				player_idx;
	public int				chat_id;
};

public struct ActEvent_SET_POS
{
	public ACT_CHARA_TYPE	chara_type;
	public int				chara_idx;
	public Vector3			pos;
	public float			rot_y;
};

public struct ActEvent_PL_AI
{
	//!< 思考対象
	public ACT_CHARA_TYPE	chara_type;
	public int				chara_idx;
	public float			ai_think_timer;
	/// <summary>
	/// ACT_AI_KYORI_TYPE runs 0 to 2 (NEAR, FAR and BOTH, also named CLOSE, MIDDLE and LONG); its
	/// MAX, 3, is the count.
	/// </summary>
	public ACT_AI_KYORI_TYPE	ai_kyori_type;
	public int				ai_hp_action;
	public int				ai_act_no;
	public int				ai_act_end;
	public ACT_CHARA_TYPE	ai_tgt_chara_type;
	public int				ai_tgt_chara_idx;
	public bool				ai_tgt_move_flag;
}

public struct ActEvent_EN_AI
{
	public ACT_CHARA_TYPE	chara_type;
	public int				chara_idx;
	public float			ai_think_timer;
	public ACT_AI_KYORI_TYPE ai_kyori_type;
	public int				ai_hp_action;
	public int				ai_act_no;
	public ACT_EX_PLAY_STATE ai_ex_play;
	public int				ai_ex_no;
	public int				ai_ex_play_idx;
	public float			ai_ex_counter;
	public bool				ai_ex_skip;
	public int				ai_act_end;
	public int				think_player_id;
	public bool				base_pos_over;
}

public struct ActEvent_TGT_POS_ARRIVE
{
	//!<思考対象
	public ACT_CHARA_TYPE	chara_type;
	public int				chara_idx;
	public int				ai_tgt_pos_idx;
};

public struct ActEvent_IKARI
{
	public ACT_CHARA_TYPE	chara_type;
	public int				chara_idx;
	public int				player_idx;
	public ACT_IKARI_TGT	ikari_tgt;
	public int				ikari;
};

public struct ActEvent_HEAL_STONE_GET
{
	public byte				heal_stone_idx;
	public byte				idx;
};

public struct ActEvent_FORCE_FLOOR_CLEAR
{
	public int				player_idx;
};

public struct ActEvent_HANYOU
{
	/// <summary>
	/// type selects what the single int hanyou means. Its values come from ACT_EVENT_HANYOU_TYPE,
	/// not the float enum, whose same-named members have different values.
	/// </summary>
	public ACT_EVENT_HANYOU_TYPE	type;
	public int				hanyou;
};

public struct ActEvent_NEXT_IN
{
	public int				chara_idx;
}

public struct ActEvent_DOOR_IN_OPEN
{
	public int				kaisou;
};

public struct ActEvent_FLY_HIT_COUNT
{
	public int				fly_idx;
};

/// <summary>
/// Seven separate fields rather than an array, so unlike ActEvent_SYNC_INIT_ALL.job nothing needs
/// allocating; slot n is skill_stock_n.
/// </summary>
public struct ActEvent_DEBUG_SKILL_CHANGE
{
	public ACT_PL_SKILL				skill_stock_0;
	public ACT_PL_SKILL				skill_stock_1;
	public ACT_PL_SKILL				skill_stock_2;
	public ACT_PL_SKILL				skill_stock_3;
	public ACT_PL_SKILL				skill_stock_4;
	public ACT_PL_SKILL				skill_stock_5;
	public ACT_PL_SKILL				skill_stock_6;
};

// 捕獲成功
public struct ActEvent_CATCH_LOCK
{
	//!<キャラタイプ
	public ACT_CHARA_TYPE	chara_type;
	//!<キャラindex
	public int				chara_idx;
	//!<プレイヤーindex
	public int				tgt_player_id;
}

// 捕獲解除
public struct ActEvent_CATCH_UNLOCK
{
	public ACT_CHARA_TYPE	chara_type;
	public int				chara_idx;
	public int				unlock_pl_idx;
}

// ロードアイテムデータ
public struct ActLoadItemData
{
	public int	is_appear;
	public int	uid;
}

public struct ActEvent_CONTINUE_FRIEND_RECV
{
	//!<プレイヤーindex
	public int player_idx;
	//!<使用可能プレイヤーindex(-1 = 使用不能)
	public int resurrect_use_idx;
	//!<フレンド復帰fエラーフラグ( 0 = NG 1 = OK  -1 = ERROR)
	public int ok_flag;
};

/// <summary>
/// Same fields and comments as ActEvent_CONTINUE_FRIEND_RECV: ok_flag takes 0, 1 or -1, and
/// resurrect_use_idx is -1 when no index can be used.
/// </summary>
public struct ActEvent_CONTINUE_FRIEND_SEND
{
	//!<プレイヤーindex
	public int player_idx;
	//!<使用可能プレイヤーindex(-1 = 使用不能)
	public int resurrect_use_idx;
	//!<フレンド復帰fエラーフラグ( 0 = NG 1 = OK  -1 = ERROR)
	public int ok_flag;
};
