/** 勢力戦成績情報 */
public class SSvWarRecord
{
	/** シーズン名 */
	public string season_name;
	/** 国家戦績情報 */
	public SSvWarRecordNation nation;
	/** ユーザ戦果情報 */
	public SSvWarRecordUser user;
	/** 連盟戦績情報 */
	public SSvWarRecordAlliance alliance;
	/** エリア点情報 */
	public SSvWarSelectionAreaSiege[] area_siege_info;
	/** エピローグ */
	public SSvEpilogue[] epilogue;
	/** 記念碑形状国家ID配列(実装陣営配列)0~ */
	public int[] nation_monuments;
}
/** 国家戦績情報 */
public class SSvWarRecordNation
{
	/** 国名 */
	public string name;
	/** 勝利回数 */
	public int win;
	/** 敗戦回数 */
	public int lose;
	/** 地上エリア制圧数 */
	public int ground_area_num;
	/** 宇宙エリア制圧数 */
	public int space_area_num;
	/** 戦績 */
	public long score;
	/** 国家ランキング 0~ */
	public SSvWarRecordRankName[] nation_list;
}
/** ユーザ戦果情報 */
public class SSvWarRecordUser
{
	/** 豪傑ランキング */
	public SSvWarRecordRankScore total;
	/** 討伐ランキング */
	public SSvWarRecordRankScore defeat;
	/** 攻撃ランキング */
	public SSvWarRecordRankScore attack;
	/** 防衛ランキング */
	public SSvWarRecordRankScore defense;
}
/** 連盟戦績情報 */
public class SSvWarRecordAlliance
{
	/** 連盟名 */
	public string name;
	/** 連盟長名 */
	public string leader_name;
	/** 連盟レベル */
	public int level;
	/** 連盟最大人数 */
	public int member_max;
	/** 連盟人数 */
	public int member_num;
	/** 討伐ランキング */
	public SSvWarRecordRankScore defeat;
}
/** 国家ランキング */
public class SSvWarRecordRankName
{
	/** 順位 */
	public int rank;
	/** 国ID */
	public int nation_id;
}
/** ランキング（スコア） */
public class SSvWarRecordRankScore
{
	/** 順位 */
	public int rank;
	/** 戦果 */
	public int score;
}
/** 勢力戦日程情報 */
public class SSvWarSelectionCalender
{
	/** 月日（YYYYMMDD）形式 */
	public int day_id;
	/** 1日の文字列 */
	public string str_day;
	/** 強制パネルリソースID */
	public string force_pic_id;
	/** 通常パネルリソースID */
	public string pic_id;
	/** 対戦グループ */
	public int group_id;
	/** 決勝戦フラグ */
	public int final_flag;
	/** バトルカレンダーステータス */
	public int calender_state;
	/** 表示ステータス */
	public int view_state;
	/** 参加バトルエリア */
	public SSvWarSelectionBattleArea[] battle_area_list;
}
/** 参加バトルエリア情報 */
public class SSvWarSelectionBattleArea
{
	/// <summary>
	/// Shares its name with SSvWarSelectionAreaSiege.area_type, which is documented there as 0 for
	/// ground battle and 1 for space battle; this class adds no values of its own.
	/// </summary>
	public int area_type;
	public int view_id;
	public string area_name;
	/// <summary>
	/// schedule_id and report_sche_id are two separate ints, so one area entry can refer to two
	/// different schedules.
	/// </summary>
	public int schedule_id;
	public int report_sche_id;
	public string pic_id;
	/// <summary>
	/// Nation IDs as plain ints, with no rank or order data attached to each element.
	/// </summary>
	public int[] nation_list;
}
/** バトル情報 */
public class SSvWarSelectionBattleSchedule
{
	/// <summary>
	/// Repeats area_type, view_id, area_name, schedule_id, pic_id and nation_list from
	/// SSvWarSelectionBattleArea, and adds day, state and timing fields for one battle.
	/// </summary>
	public int area_type;
	public int view_id;
	public string area_name;
	public int schedule_id;
	public string pic_id;
	public string name;
	/// <summary>
	/// Same name as SSvWarSelectionCalender.day_id, which is documented there as a date in YYYYMMDD
	/// form packed into an int.
	/// </summary>
	public int day_id;
	/// <summary>
	/// Flags here and in the other war types, such as is_entried and final_flag, are stored as int
	/// rather than bool.
	/// </summary>
	public int is_battle_now;
	public int battle_type;
	public int battle_rule;
	public int start_icon_id;
	public int view_state;
	/// <summary>
	/// SSvWarSelectionLevelSelectSchedule documents this same name as YYYYMMDDhhmmss; such a value
	/// has 14 digits, past the 10-digit range of int, which is why it is a long.
	/// </summary>
	public long battle_begin_dt;
	public int[] nation_list;
	public int map_type;
	public int is_entried;
}
/** バトル選択：ボーナス情報 */
public class SSvWarSelectionBattleScheduleBonus
{
	/// <summary>
	/// A single rival ID for the whole bonus block; each entry in bonus_list carries its own
	/// monster_id.
	/// </summary>
	public int rival_monster_id;
	public SSvWarSelectionBattleScheduleBonusList[] bonus_list;
}
/** バトル選択：ボーナス情報 */
public class SSvWarSelectionBattleScheduleBonusList
{
	/// <summary>
	/// Each entry pairs an ID with a value and a type code; nothing in these classes interprets the
	/// type code.
	/// </summary>
	public int monster_id;
	public int bonus_value;
	public int bonus_type;
}
/** バトル選択：カテゴリ別賞金情報 */
public class SSvWarSelectionBattleSchedulePrize
{
	/** カテゴリ種別 */
	public int category;
	/** 賞金情報配列 */
	public SSvWarSelectionBattleSchedulePrizeList[] prize_list;
}
/** バトル選択：カテゴリ別賞金リスト情報 */
public class SSvWarSelectionBattleSchedulePrizeList
{
	/// <summary>
	/// rank_min and rank_max give the rank band, within the enclosing category, to which this
	/// entry's prizes apply.
	/// </summary>
	public int rank_min;
	public int rank_max;
	/// <summary>
	/// Prizes reuse the quest prize type rather than a war-specific one.
	/// </summary>
	public SSvQuestPrize[] prize_list;
}
/** バトル選択：所属国情報 */
public class SSvWarSelectionBattleScheduleEntryNation
{
	/// <summary>
	/// In the other war types, nation_detail_id is documented as the nation ID without subdivision,
	/// alongside the subdivided nation_id.
	/// </summary>
	public int nation_id;
	public int nation_detail_id;
	/// <summary>
	/// entry_num and entry_alla_num are two separate counts for the same nation.
	/// </summary>
	public int entry_num;
	public int entry_alla_num;
	/// <summary>
	/// Face data for the nation is sent as both an ID and a display name.
	/// </summary>
	public int face_id;
	public string face_name;
}
/** バトル開始情報 */
public class SSvWarSelectionBattleScheduleBeginInfo
{
	/// <summary>
	/// The begin info is nested in both SSvWarSelectionDailyBattle and
	/// SSvWarSelectionLevelSelectSchedule, so one layout serves both screens.
	/// </summary>
	public int is_selected;
	public int battle_id;
	/// <summary>
	/// One entry per nation base, each with a position and the owning nation.
	/// </summary>
	public SSvWarSelectionBattleScheduleBattleBase[] base_list;
	/// <summary>
	/// Per the class comments, area_list groups occupied areas and area_list_other groups
	/// unoccupied areas, each grouped by a dir value.
	/// </summary>
	public SSvWarSelectionBattleScheduleBattleAreaDir[] area_list;
	public SSvWarSelectionBattleScheduleBattleAreaOtherDir[] area_list_other;
}
/** バトル開始情報：国家情報 */
public class SSvWarSelectionBattleScheduleBattleBase
{
	/// <summary>
	/// Position is kept as two ints with the same _m1000 suffix that SSvUnit uses on
	/// unit_siege_m1000 and unit_agility_m1000.
	/// </summary>
	public int pos_x_m1000;
	public int pos_y_m1000;
	public int nation_id;
}
/** バトル開始情報：グループ情報 */
public class SSvWarSelectionBattleScheduleBattleAreaDir
{
	/// <summary>
	/// One group per dir value; the areas in the group each carry their own dir_x and dir_y.
	/// </summary>
	public int dir;
	public SSvWarSelectionBattleScheduleBattleArea[] area_list;
}
/** バトル開始情報：占領エリア情報 */
public class SSvWarSelectionBattleScheduleBattleArea
{
	/// <summary>
	/// Occupied areas carry entry limits and counts; the unoccupied type keeps only the ID, the dir
	/// pair and a nation_id.
	/// </summary>
	public int area_id;
	public int dir_x;
	public int dir_y;
	/// <summary>
	/// player_limit, total_all and alliance_entry_num are independent ints; the class does not tie
	/// them together.
	/// </summary>
	public int player_limit;
	public int total_all;
	public int alliance_entry_num;
	public int area_type;
	public string name;
}
/** バトル開始情報：未占領エリアグループ情報 */
public class SSvWarSelectionBattleScheduleBattleAreaOtherDir
{
	/// <summary>
	/// Same grouping shape as SSvWarSelectionBattleScheduleBattleAreaDir, but the inner list holds
	/// the reduced unoccupied-area type.
	/// </summary>
	public int dir;
	public SSvWarSelectionBattleScheduleBattleAreaOther[] area_list;
}
/** バトル開始情報：未占領エリア情報 */
public class SSvWarSelectionBattleScheduleBattleAreaOther
{
	public int area_id;
	public int dir_x;
	public int dir_y;
	/// <summary>
	/// The single extra field that an unoccupied area carries beyond its ID and dir pair.
	/// </summary>
	public int nation_id;
}
/** エリア母艦所属情報 */
public class SSvWarSelectionAreaSiege
{
	/** 陣地種別 0:地上戦 1:宇宙戦 */
	public int area_type;
	/** 陣地情報 */
	public SSvWarSelectionAreaSiegeList[] area;
}
/** エリア母艦所属情報 */
public class SSvWarSelectionAreaSiegeList
{
	/** エリアID */
	public int area_id;
	/** エリア名 */
	public string area_name;
	/** 保有国ID */
	public int nation_id;
	/** 細分化なしの保有国ID */
	public int nation_detail_id;
	/** 各国以内情報 0～ */
	public SSvWarSelectionAreaNation[] nation_list;
	/** 占領変遷 0～ */
	public SSvWarSelectionAreaSiegeHistory[] history;
}
/** 国毎のエリア推移情報 */
public class SSvWarSelectionAreaNation
{
	/** 国家ID */
	public int nation_id;
	/** 細分化なしの国家ID */
	public int nation_detail_id;
	/** 勝利回数 */
	public int win_num;
}
/** 占領変遷情報 */
public class SSvWarSelectionAreaSiegeHistory
{
	/** 国ID */
	public int nation_id;
	/** 細分化なしの国家ID */
	public int nation_detail_id;
	/** 表示日付 */
	public string view_date;
}
/** 指定した時間に行っているイベント情報 */
public class SSvWarSelectionDailyBattle
{
	/** バトルID */
	public int battle_id;
	/** 名称 */
	public string name;
	/** 絵柄画像ID */
	public string pic_id;
	/** エリア種別 */
	public int map_type;
	/** バトル種別 */
	public int daily_type;
	/** デイリーポイント */
	public int daily_point;
	/** デイリーポイント最大値 */
	public int daily_point_max;
	/** デイリーポイント回復までの時間 */
	public long daily_point_surplus_sec;
	/** 終了日 */
	public long battle_end_dt;
	/** 戦闘開始情報 */
	public SSvWarSelectionBattleScheduleBeginInfo begin_info;
}
/** 制圧戦一番最初のパネル情報（クイック索敵） */
public class SSvWarSelectionBattleQuick
{
	/** 絵柄画像ID */
	public string pic_id;
	/** デイリーポイント */
	public int daily_point;
	/** デイリーポイント最大値 */
	public int daily_point_max;
	/** デイリーポイント回復までの時間 */
	public long daily_point_surplus_sec;
}
/** 制圧戦一番最初のパネル情報（闘技場） */
public class SSvWarSelectionArena
{
	/** 絵柄画像ID */
	public string pic_id;
	/** 無料エネルギー値 */
	public int free_energy;
	/** 回復エネルギー値 */
	public int buy_energy;
}
/** 制圧戦一番最初のパネル情報（イベント情報） */
public class SSvWarSelectionEvent
{
	/** バナー画像名 */
	public string banner_name;
	/** 遷移URL */
	public string event_url;
	/** バナー表示有無フラグ */
	public int flag_banner_active;
	/** 次の開催まで */
	public int next_point;
	/** イベントID（トラッキング用） */
	public int event_id;
	/** イベント名（トラッキング用） */
	public string event_name;
}
/** バトル選択情報 */
public class SSvWarSelectionLevelList
{
	/** レベル最小値 */
	public int level_min;
	/** レベル最大値 */
	public int level_max;
	/** スケジュールリストのインデックス（ロビー戻り時用） */
	public int sche_level_idx;
	/** バトル情報 */
	public SSvWarSelectionLevelSelectSchedule[] schedule;
}
/** バトル選択情報 */
public class SSvWarSelectionLevelSelectSchedule
{
	/** バトル開催中フラグ */
	public int is_battle_now;
	/** バトル種別 */
	public int battle_type;
	/** バトルルール */
	public int battle_rule;
	/** バトルUNIQUE ID */
	public int sche_uniq_id;
	/** 名称 */
	public string name;
	/** マップ番号 */
	public int map_id;
	/** エリア種別 */
	public int map_type;
	/** エントリー受付開始日時 */
	public long entry_begin_dt;
	/** エントリー受付終了日時 */
	public long entry_end_dt;
	/** バトル開始日時（YYYYMMDDhhmmss形式） */
	public long battle_begin_dt;
	/** バトル終了日時（YYYYMMDDhhmmss形式） */
	public long battle_end_dt;
	/** 休戦協定開始時間 */
	public string str_truce_begin;
	/** 休戦協定終了時間 */
	public string str_truce_end;
	/** ルールタイトル */
	public string rule_title;
	/** ルール本文 */
	public string rule_body;
	/** ルール画像画像名 */
	public string rule_img_id;
	/** エントリー総数 */
	public int entry_max;
	/** エントリー総数（今回の参加国のユーザ総数合計値を表示） */
	public int entry_num;
	/** エントリー済みフラグ */
	public int is_entried;
	/** 残り状態 */
	public int view_state;
	/** バトル状態 */
	public string busy_state;
	/** 防衛国ID */
	public int defense_nation_id;
	/** ボタン押下時の状態 */
	public int btn_state;
	/** 戦場に行けない旨のメッセージ */
	public string btn_mes;
	/** 所属国情報 */
	public SSvWarSelectionBattleScheduleEntryNation[] entry_nation_list;
	/** バトル開始情報 */
	public SSvWarSelectionBattleScheduleBeginInfo begin_info;
	/** ボーナス情報 */
	public SSvWarSelectionBattleScheduleBonus battle_bonus;
	/** カテゴリ別賞金情報 */
	public SSvWarSelectionBattleSchedulePrize[] battle_prize;
}
/** 決勝戦に出場の国家情報 */
public class SSvWarFinalNationStatusItem
{
	/** 国ID */
	public int nation_id;
	/** 勝利回数 */
	public int win_num;
	/** 現在獲得済み戦果 */
	public long cur_point;
}
/** 決勝戦事前ランキング情報 */
public class SSvWarPreFightRanking
{
	/// <summary>
	/// The same rank and nation_id pair as SSvWarRecordRankName, kept as a separate type for the
	/// pre-final screen.
	/// </summary>
	public int rank;
	public int nation_id;
}
/** 決勝戦事前情報 */
public class SSvWarPreFightInfo
{
	/// <summary>
	/// war_type is a bare int code with no values documented in these classes.
	/// </summary>
	public int war_type;
	/// <summary>
	/// Unlike the long date-time fields elsewhere in these types, begin and end arrive here as
	/// strings.
	/// </summary>
	public string begin_date;
	public string end_date;
	/// <summary>
	/// Ranking rows for the pre-final info; each row gives a rank and a nation_id.
	/// </summary>
	public SSvWarPreFightRanking[] ranking;
}
