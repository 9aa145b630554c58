/*
 * Public fields for one user's state, including the continue counters and action point noted
 * inline. There are no methods, so every field keeps its default zero or null until set.
 */
using UnityEngine;

public class SSvActUserData
{
	public int				world_id;
	public int				user_id;
	public string			user_name;
	public int				ms_id;
	public int				ms_level;
	public int				pilot_id;
	public int				pilot_level;
	public int				ticket_free;		// コンティニュー回数
	public int				ticket_cp;			// キャプテン使用コンティニュー回数
	public int				ticket_max;			// コンティニュー上限数
	public int				action_point;		// アクションポイント
	public int				operator_id;
	public int				recover_time_cur;
	public int				recover_time_max;
	public int				is_rare_mission;
	public int				is_event_mission;
}
