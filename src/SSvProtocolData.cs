/// <summary>
/// Mission record. Rank and level fields share their names with SSvActOrderData, so code matching a
/// mission to an order can compare them field by field.
/// </summary>
public class SSvActMissionData {
	public int	mission_id;	// ミッションID
	public int	order_rank;	// 依頼ランク
	public int	level_min;	// パイロットレベル下限
	public int	level_max;	// パイロットレベル上限
	public int	is_rare;	// レアミッションフラグ
	public int	is_event;	// イベントミッションフラグ
	public int	stage_type;	// ステージタイプ
	public int	stage_id;	// ステージID
	public int	purpose_id;	// 目的ID
	public int	conditions_id;	// 条件ID
	public int	ticket_num;	// 消費チケット数
	/// <summary>
	/// Per its own comment this list may end with a comma, so splitting on ',' can leave an empty
	/// last entry that must be skipped before parsing IDs.
	/// </summary>
	public string	active_ms_id_list;	// 使用可能機体リストMS ID,MS ID,
	/// <summary>
	/// create_time is an int here while most other times in these records are long, so comparing it
	/// with them needs a widening cast.
	/// </summary>
	public int	create_time;	// ミッション開始時刻
	public int	remain_time;	// 残り時間
	public int	is_new;	// 新規配信フラグ
};

/// <summary>
/// One battle room. The three SPIDs are uint, unlike the int IDs around them, so values above
/// int.MaxValue are valid and must not be cast to int.
/// </summary>
public class SSvActRoomData {
	public int	room_id;	// ミッションルームID
	public uint	distributor_spid;	// 割り振りサービス用SPID
	public uint	lobby_spid;	// ロビーサーバー用SPID
	public uint	room_spid;	// ルームサーバー用SPID
	public int	spms_id;	// vivoxマーダー用サーバーID
	public string	spms_host;	// ルーム用マーダーサーバーホスト
	public int	spms_port;	// ルーム用マーダーサーバーポート番号
	public int	mission_id;	// ミッションID
	public int	join_max;	// 参加人数最大数
	/// <summary>
	/// Compare with join_max to tell if the room is full. For example join_num 4 with join_max 4
	/// leaves no free slot.
	/// </summary>
	public int	join_num;	// 参加人数
	public int	state;	// ミッション状態
	public int	welcome_ms_id;	// ようこそ音声に送るMS識別ID
	public int	is_password;	// パスワードによる制限
	public int	room_type;	// ルームのタイプ
	public int	level_limit;	// 入室レベル制限
	/// <summary>
	/// Left null when the reply carries no user list, so check for null as well as for zero length
	/// before iterating.
	/// </summary>
	public SSvActRoomUserData[]  user_list;	// 参加者リスト
};

public class SSvActRoomUserData {
	public int	user_id;	// プレイヤーID
	public string	user_name;	// プレイヤー名
	public int	ms_id;	// MS識別ID
	public int	ms_level;	// MSレベル
	public int	pilot_level;	// パイロットレベル
};

public class SSvActOrderData {
	public int	order_rank;	// 依頼ランク
	public int	level_min;	// パイロットレベル下限
	public int	level_max;	// パイロットレベル上限
};

/// <summary>
/// conv_rate_m1000 is scaled by 1000 going by its name; divide as a float or keep the scale, since
/// integer division truncates.
/// </summary>
public class SSvActMsData {
	public int	id;	// MS識別ID
	public string	name;	// MS名称
	public int	type;	// MS種別
	public int	cost;	// コスト
	public int	level;	// レベル
	public int	exp;	// 経験値
	public int	hp;	// HP補正
	public int	thruster;	// スラスター補正
	public int	attack;	// 攻撃補正
	public int	defense;	// 防御補正
	public int	sp_weapon;	// 特殊兵器補正
	public int	use_stage_flags;	// 使用可能ステージの種類
	/// <summary>
	/// May be null when the unit has no skills.
	/// </summary>
	public SSvActMsSkillData[]  skill_list;	// スキルリスト
	public int	conv_exp;	// 養成可能経験値
	public int	conv_rate_m1000;	// 養成割合
	public int	conv_max_level;	// 養成可能レベル最大
	public int	conv_lock_flag;	// 養成使用禁止機体フラグ
};

public class SSvActPilotData {
	public int	level;	// レベル
	public int	exp;	// 経験値
	public int	endurance;	// 耐久力
	public int	shooting;	// 射撃力
	public int	fight;	// 格闘力
};

public class SSvActMsSkillData {
	public int	id;	// スキルID
	public string	name;	// スキル名称
	public string	desc;	// スキル説明
	public int	level;	// レベル
	public int	type;	// スキルのタイプ
	public int	use_sp;	// 使用時SP消費量
	public int	use_stage_flags;	// 使用可能ステージの種類
};

public class SSvActMsPointData {
	public int	id;	// MS ID
	public int	point;	// 必要なmission_rank_point
};

/// <summary>
/// Result of one mission. Each before/after pair gives the change on the result screen. For example
/// ms_exp_before 1200 and ms_exp_after 1500 means 300 gained.
/// </summary>
public class SSvActResult {
	public int	action_point_before;	// 行動力の初期値
	public int	action_point_after;	// 行動力の最終値
	public int	base_point;	// ベースmission_rank_point
	public int	time_point;	// 残り時間ボーナス
	public int	kill_point;	// 撃墜数ボーナス
	public int	kill_num;	// 撃墜数
	public int	combo_point;	// 無被弾ボーナス
	public int	cost_point;	// コストボーナス
	public int	ticket_free;	// 無料チケット獲得枚数
	public int	ticket_cp;	// 有料チケット獲得枚数
	public int	operator_id;	// 操縦者ID

	public int	ms_id;	// MSのID
	/// <summary>
	/// A level-up happened only when the after level is greater than the before level. The exp
	/// lists break the gain down per level crossed.
	/// </summary>
	public int	ms_level_before;	// MSの開始時レベル
	public int	ms_level_after;	// MSの終了時レベル
	public int	ms_exp_before;	// MSの開始時経験値
	public int	ms_exp_after;	// MSの最終経験値
	public SSvActExpData[]  ms_exp_list;	// 獲得経験値内訳
	public SSvActLvupMsSkillData[]  ms_level_up_skill_list;	// レベルアップしたス
	public SSvActNewMsSkillData[]  ms_new_skill_list;	// 新たに発現したスキル

	public int	pilot_level_before;	// 操縦者の開始時レベル
	public int	pilot_level_after;	// 操縦者の終了時レベル
	public int	pilot_exp_before;	// 操縦者の開始時経験値
	public int	pilot_exp_after;	// 操縦者の最終経験値
	public SSvActExpData[]  pilot_exp_list;	// 獲得経験値内訳
	public SSvActLvupMsSkillData[]  pilot_level_up_skill_list;	// レベルアップしたス
	public SSvActNewMsSkillData[]  pilot_new_skill_list;	// 新たに発現したスキル

	public SSvActMissionData	mission;	// 依頼していたミッション
	/// <summary>
	/// Both per-category int arrays are meant to be read side by side. Check both lengths before
	/// indexing, because nothing here makes them equal.
	/// </summary>
	public int[]  mission_rank_point_list;	// ミッション分類ごと累積ランクポイント
	public int[]  mission_rank_card_num_list;	// ミッション分類ごとランクカード獲得数
	/// <summary>
	/// Reference field that stays null unless the reply fills it.
	/// </summary>
	public SSvActEventInfoData	event_info;	// イベント情報
	public SSvActItemData[]  item_list;	// 獲得物リスト
	public SSvMobileSuit[]  ms_list;	// 機体リスト
	public SSvPilot[]  pilot_list;	// パイロットリスト
	public SSvSupporter[]  supporter_list;	// サポーターリスト
	public int	mission_result;	// ミッションの結果
};

public class SSvActMsExpData {
	public int	ms_id;	// MSのID
	public SSvActExpData[]  ms_exp_list;	// レベル毎の経験値情
};

/// <summary>
/// One level's slice of gained experience. For example level 5 with exp_from 40 and exp_to 100
/// fills that level's bar from 40 to 100.
/// </summary>
public class SSvActExpData {
	public int	level;	// レベル
	public int	exp_from;	// 経験値開始時
	public int	exp_to;	// 経験値終了時
};

public class SSvActLvupMsSkillData {
	public string	name;	// レベルアップしたスキ
	public int	level_before;	// レベル変化前
	public int	level_after;	// レベル変化後
};

public class SSvActNewMsSkillData {
	public string	name;	// 新たに発現したスキル
	public int	level;	// レベル
};

public class SSvActItemData {
	public string	name;	// 名称
	public int	num;	// 数量
	public int	id;	// アイテムID
	public int	type;	// アイテムタイプ
	public int	rank;	// ランク
};

/// <summary>
/// point_after minus point_before is the points earned. For example 350 minus 200 gives 150.
/// </summary>
public class SSvActEventInfoData {
	public int	point_before;	// 終了時所持ポイント
	public int	point_after;	// 配信後所持ポイント
	public int	point_next;	// 次の賞品までの必要ポイント
	public SSvActEventPrizeData[]  prize_list;	// 賞品リスト
};

public class SSvActEventPrizeData {
	public int	point;	// 必要ポイント
	public string	name;	// 賞品名称
	public int	num;	// 数量
};

/// <summary>
/// Alliance-wide resource totals. energy against energy_max gives the gauge fill. The two *_sec
/// fields are separate countdowns and do not derive from each other.
/// </summary>
public class SSvAllianceResource {
	public int	actplay_cp;	// 有料アクションプレイ数
	public int	actplay_free;	// 無料アクションプレイ数
	public int	alliance_id;	// 国籍
	public int	client_wait;	// クライアント待機値
	public int	coin;	// コイン
	public int	cp;	// 課金ポイント
	public int	crystal;	// クリスタル
	public int	dp;	// デフコン値
	public int	energy;	// エネルギー 
	public int	energy_max;	// エネルギー最大値
	public int	energy_recovery_sec;	// エネルギーが最大値になるまでの時間
	public int	energy_surplus_sec;	// エネルギーが最大値からあふれ始めるまでの時間
	public int	exp;	// 士官学校経験値
	public int	food;	// 食料
	public int	fort_max;	// 要塞値座標
	/// <summary>
	/// Pair with fort_max for a ratio. Guard against fort_max being 0 before dividing.
	/// </summary>
	public int	fort_now;	// 現在の要塞値
	public int	iron;	// 鉄
	public int	item_heal_pot;	// HP回復ポーション数
	public int	item_resurrect_pot;	// 修理ポーション数
	public int	item_sp_pot;	// SP回復ポーション数
	public int	item_ticket_battle_return_immediate;	// 即時帰還チケット数
	public int	item_ticket_status_reset;	// スキルリセットチケット数
	public int	level;	// 士官学校のレベル
	public int	mat_capa;	// 物資運搬量
	public int	oil;	// 石油
	public int	population;	// 人口
	public int	reign_max;	// 勢力移動可能回数最大値
	public int	reign_use;	// 勢力移動消費数
	public int	sim_rank;	// シミュレーションモードの最高ランク
};

/// <summary>
/// Time, donation and score values are long, so keep them long when sorting or summing to avoid
/// truncation.
/// </summary>
public class SSvAllianceMember {
	public int	is_connect;	// 接続状態
	public int	rank_in_alliance;	// 国内ランク
	public long	last_connect_tm;	// 最終アクセス日時
	public long	donation;	// 寄付ポイント
	public long	battle_point;	// 戦力値
	public long	score_alliance;	// 戦勝利局数
	public int	battle_level;	// 戦闘レベル
	public int	user_id;	// プレイヤーID
	public string	user_name;	// プレイヤー名
};

/// <summary>
/// A request received by the player; the matching outgoing form is SSvAllianceSendRequest. limit is
/// a long expiry value.
/// </summary>
public class SSvAllianceRecRequest {
	public string	str_type;	// 依頼種別名
	public int	req_type;	// 依頼種別
	public int	from_user_id;	// プレイヤーID
	public string	from_user_name;	// プレイヤー名
	public int	from_battle_level;	// 戦闘レベル
	public int	from_alliance_id;	// 国籍
	public string	from_alliance_name;	// 国名
	public int	from_alliance_rank;	// 国籍別ランク
	public string	msg;	// 依頼メッセージ
	public string	str_dialog;	// ダイアログ文言
	public string	str_dialog_deny;	// 【ダイアログ】確認文言
	public long	limit;	// 有効期限
};

public class SSvAllianceSendRequest {
	public string	str_type;	// 依頼種別名
	public int	req_type;	// 依頼種別
	public int	to_leader_id;	// 送信先リーダーID
	public string	to_leader_name;	// 送信先リーダー名
	public int	to_leader_battle_level;	// 送信先リーダー戦闘レベル
	public int	to_alliance_id;	// 送信先国籍
	public string	to_alliance_name;	// 送信先国名
	public int	to_alliance_rank;	// 送信先国籍ランク
	public string	msg;	// 依頼メッセージ
	public string	str_dialog_cancel;	// 【ダイアログ】キャンセル文言
	public long	limit;	// 有効期限
};

/// <summary>
/// Both fields carry the same existing comment. command_type picks the button and flag_active says
/// whether it is enabled.
/// </summary>
public class SSvButton {
	public int	command_type;	// 特別操作許可ボタン
	public int	flag_active;	// 特別操作許可ボタン
};

public class SSvAllianceReport {
	public long	timestamp;	// タイムスタンプ
	public string	msg;	// テキスト
};

public class SSvAllianceReportDetail {
	public int	from_alliance_id;	// 派遣元国ID
	public string	from_alliance_name;	// 派遣元国名
	public int	from_user_id;	// 派遣元主計官ID
	public string	from_user_name;	// 派遣元主計官名
	public string	str;	// テキスト
	public int	to_alliance_id;	// 派遣先国ID
	public string	to_alliance_name;	// 派遣先国名
	public int	user_id;	// ユーザーID
};

public class SSvAllianceMemberList {
	public int	level;	// レベル
	public string	name;	// 名前
	public int	user_id;	// ユーザーID
};

public class SSvAuctionItem {
	public long	auction_id;	// オークションID
	public int	type;	// 種別
	public long	data_uniq_id;	// 添付データID
	public int	bid_num;	// 入札数
	public int	deadline_tm;	// 終了時刻
	public int	start_price;	// 開始価格
};

public class SSvAwardBaseData {
	public int	award_id;	// 勲章ID
	public string	send_idstr;	// IDリスト（カンマセパレート）
	public int	completed;	// 完了フラグ
};

/// <summary>
/// The enable_* fields, category and visible are sbyte, so they hold -128..127. Widen them before
/// doing arithmetic that could go past that range.
/// </summary>
public class SSvBattleShipBaseData {
	public int	id;	// 番号
	public string	name;	// 名前
	public sbyte	enable_ground;	// 配備可能（陸）
	public sbyte	enable_space;	// 配備可能（空）
	public sbyte	enable_water;	// 配備可能（海）
	public sbyte	category;	// カテゴリ
	public int	create_need_coin;	// 生産必要コイン
	public int	create_need_iron;	// 生産必要鉄
	public int	create_need_oil;	// 生産必要石油
	public int	create_need_sec;	// 生産必要秒数
	public int	unlock_item_id;	// 解放用ソースID
	public int	unlock_item_num;	// 解放用ソースコスト
	public int	sell_price;	// 売却価格
	public int	spec_type;	// 性能タイプ
	public int	spec_value;	// 性能値（手動修正）
	public int	hp_max;	// HP最大値
	public int	move_speed;	// 移動速度（m/3秒）
	public int	move_limit;	// 移動距離（マス）
	public int	search_range;	// 捜索範囲（既存戦艦）
	public string	desc;	// 説明文結果説明
	public sbyte	visible;	// 画面非表示フラグ
};

public class SSvBattleShipNum {
	public int	max_num;	// 最大所持可能数
	public int	cur_num;	// 現在所持数量
	public int	product_num;	// 生産中数量
};

public class SSvBattleShipProduct {
	public int	commander_id;	// コマンダーID
	public long	fin_tm;	// 完了時刻
};

/// <summary>
/// Bonus values are added to the base values in SSvBattleShipBaseData. move_speed_m1000 carries its
/// own scale note, so check it against the name before scaling.
/// </summary>
public class SSvBattleShipBonus {
	public int	move_limit;	// 移動マス数ボーナス値
	public int	move_speed_m1000;	// 移動速度％ボーナス値(100=100%)
	public int	search_range;	// 捜索範囲ボーナス値
};

/// <summary>
/// Time and player counts are strings and meant for display as they are. Parse them only if the
/// text is known to be numeric.
/// </summary>
public class SSvBattleQuickRoom {
	public int	room_id;	// ルームID
	public int	battle_quick_type;	// 対戦方式
	public int	map_type;	// マップタイプ
	public string	limit_time;	// 制限時間
	public int	need_en;	// 行動力
	public string	player_num;	// 対戦人数
	public string	waiting_num;	// 待機人数
	public SSvBattleQuickRule	rule;	// ルール情報
	public SSvWarSelectionBattleSchedulePrize[]  battle_prize;	// 戦場到達報酬
	/// <summary>
	/// Only the listed view_state values (90, 10 and 20) are named in this code. Treat any other
	/// value as not covered.
	/// </summary>
	public int	view_state;	// 表示状態
	// 90:非表示、10:アコーディオン閉じる、20:アコーディオン開く
};

public class SSvBattleQuickRule {
	public string	rule_title;	// ルールタイトル
	public string	rule_purpose;	// 勝利ポイント
	public string	rule_condition;	// 勝利条件
};

public class SSvBattleQuickPersonal {
	public int	user_id;	// ユーザーID
	public string	user_name;	// ユーザー名
	public int	user_icon;	// ユーザーアイコン
	public int	rank;	// 所属部隊の順位
	public int	win_num;	// 勝利局数
	public int	lose_num;	// 敗北局数
	public int	draw_num;	// 引局数
};

public class SSvBattleQuickTeam {
	public int	side;	// 陣営
	public SSvBattleQuickPersonal[]  player_list;	// 個人成績順位
};

public class SSvBattleQuickInfo {
	public SSvCommonBanner	banner;	// バナー情報
	public string	daily_point;	// まいにちボーナスポイント
	public long	daily_point_surplus_sec;	// 溢れるまでの秒
	public string	matching_range;	// マッチング可能レベル範囲
	public string	matching_rank;	// 対戦ランクレベル
	public int	is_check;	// 確認ダイアログ表示
	public int	is_reload;	// 一覧2：state=2の対戦表示のみ
	public string	caution;	// 注意事項文言
};

public class SSvBattleBingoPrize {
	public int	prize_line_type;	// 獲得
	public int	prize_id;	// 獲得
	public int	button_type;	// ボタンタ
	public int	prize_type;	// アイテム
	public int	prize_num;	// アイテム
	public string	prize_name;	// アイテム
};

/// <summary>
/// One square on a bingo sheet. quest_id is long while the position is int.
/// </summary>
public class SSvBattleBingoMass {
	public int	complete_flg;	// 達成フラグ
	public int	bingo_mass_pos;	// マス位置
	public long	quest_id;	// ビンゴマスク
};

/// <summary>
/// A sheet pairs its mass list with its prize list. Either array may be null.
/// </summary>
public class SSvBattleBingoSheet {
	public int	bingo_sheet_type;	// ビンゴシ
	public SSvBattleBingoPrize[]  bingo_sheet_prize_list;	// 獲得賞品リスト
	public SSvBattleBingoMass[]  bingo_sheet_mass_list;	// 各ビンゴマス
	public int	bingo_sheet_id;	// ビンゴシ
	public int	bingo_sheet_lv;	// ビンゴシ
};

public class SSvBoardThread {
	public long	create_tm;	// スレッド作成時
	public long	update_tm;	// スレッド更新時
	public int	del_enable_flg;	// 削除可フラグ
	public string	subject;	// 件名
	public string	update_user_name;	// 最終投稿者名
	public int	response_num;	// 返信件数
	/// <summary>
	/// Preformatted relative time for display. The long update_tm is the value to sort on.
	/// </summary>
	public string	timestamp_update;	// スレッド更新時	XX時間前、XX分前
	public int	thread_id;	// スレッドID
	public int	open_flg;	// 公開フラグ
	public string	create_user_name;	// 作成者名
};

public class SSvBoardMessage {
	public long	create_tm;	// 投稿時刻
	public int	del_enable_flg;	// 削除可フラグ
	public string	timestamp_create;	// 投稿時刻	XX時間前、XX分前
	public int	msg_id;	// 投稿ID
	public int	msg_num;	// スレ番号
	public int	msg_no;	// 投稿番号
	public string	body;	// 本文
	/// <summary>
	/// create_user_id is a string here, unlike the int user IDs elsewhere, so convert it before
	/// comparing with those.
	/// </summary>
	public string	create_user_id;	// 投稿者ID
	public string	create_user_name;	// 投稿者名
};

public class SSvSupporterBaseData {
	public int	id;	// サポーターID
	public string	name;	// 名称
	public int	rarity;	// レア度
	public int	color;	// 基本色
	public int	sell_price;	// 売却価格
	public SSvSupporterBaseDataSkill[]  skill;	// セットスキル
	public int	sell_ncoin;	// 通常コイン単価
	public int	sell_rcoin;	// レアコイン単価
	public int	effect_posmask;	// スタミナ回復効果拡大配置
};

public class SSvSupporterBaseDataSkill {
	public int	id;	// セットスキルID
	public int	unlock_lv;	// 開放条件レベル
};

/// <summary>
/// The existing comments on now_exp and need_exp are swapped relative to the field names, so check
/// real data before building a progress bar from them.
/// </summary>
public class SSvSupporterExpBase {
	public int	lv;	// サポーターレベル
	public int	now_exp;	// 必要経験値
	public int	need_exp;	// 累積経験値
};

public class SSvSupporterSkillBaseData {
	public int	id;	// スキルID
	public string	name;	// スキル名称
	public string	desc;	// スキル説明
	public int	type;	// スキルのタイプ
};

public class SSvChatRoom {
	public int	chan;	// 部屋のチャンネル番号
	public string	cat;	// 部屋のカテゴリー
	public string	name;	// 部屋の名称
	public int	say;	// 部屋の話人数
};

public class SSvChatMessage {
	/// <summary>
	/// uid is a long used as a registration time. It is the field to order chat messages by.
	/// </summary>
	public long	uid;	// メッセージ登録時間
	public string	cat;	// メッセージカテゴリー
	public int	world_id;	// ワールドID
	public int	user_id;	// ユーザーID
	public string	user;	// ユーザー名
	public string	msg;	// メッセージ
	public sbyte	popup;	// ポップアップ表示が必要なメッセージか
};

public class SSvChatGroupRoom {
	public int	chan;	// ルーム番号
	public string	title;	// ルーム名
	public int	user_num;	// 参加人数
	public sbyte	password;	// パスワードによる制限
};

/// <summary>
/// full_tm and recover_tm are in minutes here, while other recovery fields in these records are in
/// seconds. Don't mix them without converting.
/// </summary>
public class SSvEventArenaListEnergy {
	public int	now_cp;	// 現在の出撃可能回数CP
	public int	now_free;	// 現在の出撃可能回数無料
	public int	max_free;	// 無料出撃可能回数MAX
	public int	full_tm;	// 無料出撃可能回数全快までの時間（分）
	public int	recover_tm;	// 無料出撃可能回数が1回復するまでの時間（分）
};

public class SSvEventArenaListItem {
	public SSvCommonBanner	reward;	// 報酬イメージ
	public string	event_info;	// イベント概要
	public int	event_id;	// イベントID
	public string	name;	// 名称
	public string	str_begin_dt;	// 表示用開始日時
	public string	str_end_dt;	// 表示用終了日時
	public int	total_win;	// 勝利数
	public int	total_lose;	// 敗北数
	public int	total_num;	// 戦数
	public int	total_rank;	// 得点数ランキング
	public long	total_point;	// イベント総合得点
	public SSvCommonBanner	banner;	// バナー情報
};

public class SSvEventArenaLastSortieResultUnit {
	public int	s_id;	// サポーター識別ID
	public int	s_lv;	// サポーターレベル
	public int	s_stamina;	// サポーターの回復前スタミ
	public SSvEventArenaLastSortieResultMonster[]  monster;	// MS・操縦者構成情報
};

public class SSvEventArenaLastSortieResultMonster {
	public int	posmask;	// 機体配置位置
	public int	m_id;	// 機体識別ID
	public int	m_lv;	// 機体レベル
	public int	m_hp;	// 機体HP
	public int	m_stamina;	// 機体の回復前スタミナ
	public int	p_id;	// 操縦者識別ID
};

public class SSvEventArenaRankingItem {
	public int	rank;	// ランキング順位
	public int	user_key;	// ユーザーの識別キー
	public long	score_1;	// 得点数
	public long	score_2;	// 勝利数
	public string	user_name;	// ユーザー名
};

public class SSvEventArenaLastSortieResultReport {
	public int	idx;	// 戦果報告配列型
	public long	report_id;	// 戦果報告ID
	public sbyte	flag_win;	// 戦闘判定
};

public class SSvEventArenaPracticeListItem {
	public int	practice_id;	// 訓練一覧ID
	public int	practice_type;	// 訓練タイプ
	public int	groundview_type;	// 訓練画面タイプ
	public int	need_rank;	// 判定に必要な戦闘ランク
	public string	name;	// 教範プレイ名
	public int	exam_rank;	// 判定獲得ランク
	public sbyte	flag_win;	// 合格判定フラグ
	public string	info;	// 訓練情報
	public string	window_title;	// 選択ウィンドウタイトル
	public string	window_info;	// 選択ウィンドウ説明文
	public int	chara_id;	// 立ち絵表示キャラID
	public string	pic_id;	// 立ち絵ファイル名
};

public class SSvPracticeArenaLastSortieResultReport {
	public int	idx;	// 戦果報告配列型
	public long	report_id;	// 戦果報告ID
	public sbyte	flag_win;	// 戦闘判定
};

public class SSvResourceInfo {
	public int	alliance_id;	// 国籍
	/// <summary>
	/// The existing comment gives mat_capa the range 1 to 100.
	/// </summary>
	public int	mat_capa;	// 物資運搬量∈[1,100]
	public int	coin;	// コイン
	public int	oil;	// 石油
	public int	iron;	// 鉄
	public int	population;	// 人口
	public int	dp;	// デフコン値
	public int	cp;	// 課金ポイント
	public int	reign;	// 機体移動可能回数
	public int	reign_max;	// 機体移動可能回数最大値
	/// <summary>
	/// A reign value at reign_max means the count is full, and reign_surplus_sec then counts toward
	/// overflow.
	/// </summary>
	public int	reign_surplus_sec;	// 機体移動可能回数が最大値からあふれるまでの時間
	public int	reign_recovery_sec;	// 機体移動可能回数が最大値になるまでの時間
	public int	actplay_free;	// 無料アクションプレイ数
	public int	actplay_cp;	// 有料アクションプレイ数
	public int	cost_up;	// コスト増強
	public int	user_icon_id;	// ユーザーアイコンの画像ID
	public int	client_wait;	// クライアント側で存在している待機値
	public int	battle_level;	// 戦闘レベル
	public sbyte	is_cp_bonus_coin;	// CP補正フラグコイン
	public sbyte	is_cp_bonus_oil;	// CP補正フラグ石油
	public sbyte	is_cp_bonus_iron;	// CP補正フラグ鉄
};

/// <summary>
/// The *_bonus rates include collected amounts and the plain rates do not, so show whichever pair
/// the screen means. Don't add one pair to the other.
/// </summary>
public class SSvResourceTimeRate {
	public int	coin;	// コインの時間的増産量（回収分は含まれない）
	public int	oil;	// 石油の時間的増産量（回収分は含まれない）
	public int	iron;	// 鉄の時間的増産量（回収分は含まれない）
	public int	coin_bonus;	// コインの時間的増産量（回収分は含まれる）
	public int	oil_bonus;	// 石油の時間的増産量（回収分は含まれる）
	public int	iron_bonus;	// 鉄の時間的増産量（回収分は含まれる）
};

public class SSvSimLevelUnlockBaseData {
	public sbyte	level;	// 士官学校LV
	public int[]  unlock_list;	// 解放状態
};

/// <summary>
/// category is an sbyte array, so each entry is limited to -128..127.
/// </summary>
public class SSvNewsIcon {
	public sbyte[]  category;	// カテゴリ
	public long	revive_time;	// 召集可能時間
	public sbyte	is_playable_npcunit;	// NPCユニット参加可
	public int	bingo_prize_num;	// ベースビンゴの達成済み未受け取り数
	public long	event_raid_limit_time;	// 同盟レイド有効期限
	public int	event_raid_alliance_stack_num;	// 同盟レイドスタック数
	public sbyte	is_alert;	// アラート
	public int	quick_battle_id;	// 速戦スケジュールID
};

public class SSvNotice {
	public string	subject;	// 件名
	public string	message;	// 文章
	public string	linkurl;	// リンクURL
};

/// <summary>
/// battle_begin_dt and battle_fin_dt are long. An active-war check compares the current time
/// against both, and both must use the same time base.
/// </summary>
public class SSvWarInfo {
	public int	battle_sche_view_state;	// 戦争スケジュール表示状態
	public int	battle_id;	// 戦争ID
	public int	battle_type;	// 戦争タイプ
	public int[]  nation_list;	// 参加国リスト
	public int	battle_quick_side;	// 陣営
	public int	map_id;	// フィールドマップID
	public int	map_type;	// MAPタイプ
	public int	ground_type;	// 地形タイプ
	public int	castle_field_id;	// 対象となる本国のフィールドID
	public sbyte	is_space;	// 宇宙参加可能
	public sbyte	is_sea;	// 海参加可能
	public int	view_id;	// 表示管理ID
	public int	battle_quest_id;	// 対象となるクエストID
	public int	daily_begin_day_id;	// 対象となる日付ID
	public string	battle_name;	// 戦争名称
	public long	battle_begin_dt;	// 開始日時
	public long	battle_fin_dt;	// 終了日時
	public sbyte	is_quest_get_prize;	// 獲得可能クエスト
	public SSvBattleQuickRule	rule;	// ルール情報
};

public class SSvMenuInfo {
	public string	user_name;	// プレイヤー名
	public string	alliance_name;	// 国籍名
	public string	account_grade;	// 与信クラスレザー
	public int	user_defeat_rank;	// 自駒敗北ランキング
	public SSvMenuBanner[]  banner;	// メニューバナー
	public SSvMenuBanner	event_banner;	// イベントバ
	public sbyte[]  event_menu;	// イベントメニュー
	public sbyte	is_auction;	// オークション利
	public string	auction_disable_msg;	// オークション利
	public sbyte	is_harvest_all;	// 資源一括回収利
	public sbyte	is_arena;	// アリーナ利用可
	public string	arena_disable_msg;	// アリーナ利用不
	public sbyte	is_sub_quest;	// サブクエスト利
	public sbyte	is_battle_quick;	// 速戦スケジュー
	public string	battle_quick_disable_msg;	// 速戦スケジュー
	public sbyte	is_serialcode_enable;	// シリアルコード
};

public class SSvMenuBanner {
	public int	id;	// ID
	public string	url;	// URL
	public string	field;	// フィールド名
	public int	event_id;	// イベントID
	public int	banner_url_type;	// URL表示タイプ
};

public class SSvCommonBanner {
	public string	id;	// バナーID
	public string	url;	// バナーURL
	public string	field;	// バナー画像フィールド名
	public int	banner_url_type;	// URL表示タイプ
};

public class SSvEpilogue {
	public string	msg;	// エピローグのメッセージ
	public SSvEpilogueBackground[]  bg;	// エピローグの背景
};

public class SSvEpilogueBackground {
	public int	id;	// 背景画像ID
	public int	idx;	// 表示順
};

public class SSvHelpUrl {
	public int	type;	// ヘルプ種別
	public string	url;	// URL
};

public class SSvCalling {
	public string	subject;	// タイトル
	public int	chara_id;	// キャラID
	public string	msg;	// 本文
	public int	dest_type;	// 召集先種別
};

public class SSvCpShopItemBaseData {
	public int	id;	// 項目ID
	public int	price;	// 価格(cp)
};

public class SSvCpShopCatalog {
	public int	catalog_id;	// カタログID
	public int	category;	// カタログ種別
	public string	name;	// カタログ名
	public string	sales_msg;	// 販売中メッセージ
	public string	msg;	// 説明文
	public SSvCpShopItems[]  items;	// 販売アイテムリスト
	public sbyte	is_remain_disp;	// 残り時間表示
	public string	status;	// セール状態
	/// <summary>
	/// tm counts remaining time in one-hour units. num is used when there is no remaining time to
	/// show.
	/// </summary>
	public long	tm;	// 残り時間（１時間単位）
	public sbyte	is_tm_warn;	// 警告表示フラグ
	public int	num;	// セール数（残り時間ない場合）
	public string	remain_msg;	// 購入制限文言
};

public class SSvCpShopItems {
	public int	id;	// アイテムID
	public int	price;	// 価格(cp)
	public int	effect_tm;	// 効果時間(分)
	public string	str_name;	// 名称文言
	public string	str_term;	// 期間文言
};

public class SSvShopCampaignInfo {
	public int	id;	// ID
	public string	pic_id;	// ポップアップ背景画像ID
	public string	pic_url;	// ポップアップ背景画像存在URL
	public string	info_msg;	// 案内文言
};

public class SSvEventPointItem {
	public int	is_get;	// 取得済みフラグ
	public int	is_special;	// 限定賞品フラグ
	public int	need_point;	// 必要ポイント
	public SSvQuestPrize	prize;	// 賞品
};

public class SSvEventPassiveEnergy {
	public int	now;	// 行動力現在値
	public int	max;	// 行動力最大値
	public long	full_tm;	// 行動力最大値までの時間
	public long	recover_tm;	// 行動力回復までの時間
};

public class SSvEventPassiveBanner {
	public string	name;	// バナー名称
	public string	url;	// 飛び先
	public sbyte	is_active;	// 有効無効
};

public class SSvEventPassivePointInfo {
	public string	event_name;	// イベント名称
	public int	cur_point;	// 現在ポイント
	public int	next_index;	// 次の受取可報酬
	public SSvEventPointItem[]  item;	// 戦果報酬
};

public class SSvEventPassiveNpcInfo {
	public long	uniq_id;	// NPCユニットID
	public long	find_tm;	// 出現日時
	public long	limit_tm;	// 終了日時
	public int	ace_pilot_lv;	// エースパイ
	/// <summary>
	/// Remaining HP as a fraction of unit_hp_max. For example 250 of 1000 is 25%. Guard against a
	/// zero max.
	/// </summary>
	public int	unit_hp_now;	// 現在残HP
	public int	unit_hp_max;	// NPCユニ
	public int	grade;	// 戦力評価値
	public int	ace_pilot_id;	// エースパイ
	public int	ace_ride_monster_id;	// 搭乗MS
};

public class SSvEventPassiveNextRaidInfo {
	public sbyte	is_raid;	// ユニットレイド開始フラグ
	public int	next_point;	// 次のレイド開始までの
};

public class SSvEventPassiveRaidNpcInfo {
	public long	uniq_id;	// NPCユニットID
	public int	ace_pilot_lv;	// エースパイロットのレベル
	public int	unit_hp_now;	// 現在残HP
	public int	unit_hp_max;	// NPCユニットHP
	public int	grade;	// 戦力評価値
	public int	ace_pilot_id;	// エースパイ
	public int	ace_ride_monster_id;	// 搭乗MS
	public int	unit_num;	// 出撃機体数
	public int	unit_max;	// 最大連戦数
};

public class SSvEventPassiveRaidPointInfo {
	public int	cur_point;	// 現在ポイント
	public int	next_point;	// 次レイド開始ポイ
	public int	total_point;	// 総合累計得点
	public int	cur_raid;	// 現在レイ回 (総合累計戦果報酬利用)
	public int	max_raid;	// 最大レイ回 (総合累計戦果報酬利用)
};

public class SSvEventPassiveRaidComboInfo {
	public int	num;	// コンボレベル
	public long	limit_tm;	// 有効期限
};

public class SSvEventPassiveRaidRanking {
	public int	user_id;	// ユーザーID
	public string	user_name;	// ユーザー名
	public int	rank;	// ランキング順位
	public int	sortie_num;	// 出撃回数
	public int	total_damage;	// 総合撃墜数
};

public class SSvEventPointNowPrize {
	public SSvWarSelectionBattleSchedulePrizeList	prize;	// 順位報酬
	public SSvWarSelectionBattleSchedulePrizeList	next_prize;	// 次の順位報酬
	public SSvEventPointUser	next_user;	// 次の順位
};

public class SSvEventPointRanking {
	public int	cur_page;	// 現在のページ数
	public int	max_page;	// 最大ページ数
	public SSvEventPointUser[]  user_list;	// ユーザーリスト
};

public class SSvEventPointUser {
	public int	rank;	// 順位
	public string	user_name;	// ユーザー名
	public int	user_id;	// ユーザーID
	public int	nation_id;	// 国ID
	public int	point;	// ポイント
};

public class SSvEventPointTabInfo {
	public SSvEventPointNowPrize	now_prize;	// 現在の順位報酬
	public SSvWarSelectionBattleSchedulePrizeList[]  prize_list;	// 報酬リスト
	public SSvEventPointRanking	ranking;	// ランキング情報
	public SSvEventPointItem[]  point_prize_list;	// 戦果報酬
	public int	rank;	// 獲得ポイントランキング順位
	public int	point;	// 獲得ポイント
	public int	total_point;	// 合計獲得ポイント
	public string	point_name;	// 獲得ポイント名称
	public string	short_name;	// ポイント短縮名称
	public string	prefix_name;	// ポイント接頭語名称
	public string	tab_name;	// タブ名称
	public int	tab_type;	// タブタイプ
	public long	update_date;	// 計測時刻
};

public class SSvExchangeCommon {
	public int	id;	// ID
	public int	need_coin_id;	// 交換に必要なコイン ID
	public string	msg_info;	// メッセージ
	public int	cur_get_num;	// 現在の獲得回数
	public int	limit_get_num;	// 限度獲得回数
	public int	card_type;	// 報酬タイプ
	public int	cur_coin_num;	// 保有コイン数
	public int	need_coin_num;	// 必要コイン数
	public string	str_limit_dt;	// 期限表示日時
};

public class SSvExchangeCardItem {
	public SSvMobileSuit	monster;	// 機体
	public SSvMobileSuit	monster_lvmax;	// 機体（Lv MAX）
	public SSvSupporter	supporter;	// サポーター
	public SSvSupporter	supporter_lvmax;	// サポーター（Lv MAX）
	public SSvPilot	pilot;	// パイロット
	public SSvPilot	pilot_lvmax;	// パイロット（Lv MAX）
	public SSvExchangeCommon	common;	// 交換所共通付帯情報
};

public class SSvExchangeOtherItem {
	public SSvExchangeCommon	common;	// 交換所共通付帯情報
	public SSvExchangeOtherData	other;	// その他交換データ
};

public class SSvExchangeOtherData {
	public string	desc;	// 説明
	public int	prize_id;	// 報酬アイテムのID
	public int	prize_num;	// 報酬アイテムの報酬
	public int	prize_type;	// 報酬アイテムのタイプ
	public string	info;	// その他情報
};

public class SSvFavoriteTitleBaseData {
	public int	id;	// 称号ID
	public string	name;	// 称号名
	public string	pic_id;	// 画像ID
};

public class SSvFavoriteCharaTitleBaseData { 
	public int	id;	// キャラ別称号ID
	public string	name;	// キャラ別称号名
};

public class SSvFavoriteCharaBaseData {
	public int	id;	// 選択キャラID
	public int	chara_title_id;	// キャラ別称号ID
	public int	chara_category;	// アトラスキャラカテゴリ
	public string	name;	// キャラ名
};

/// <summary>
/// lx_max and ly_max bound the movable coordinates. Clamp scrolling to them.
/// </summary>
public class SSvFieldMapInfo {
	public int	lx_max;	// 座標の最大横移動位置
	public int	ly_max;	// 座標の最大縦移動位置
};

public class SSvSupplyCampLevelBaseData {
	public int	level;	// 補給基地構築ランク
	public int	hp_max;	// 耐久値最大値
	public int	build_minutes;	// 構築時間(分)
	public int	need_coin;	// 必要コイン
	public int	need_oil;	// 必要石油
	public int	need_iron;	// 必要鉄
	public int	need_food;	// 必要食料
};

public class SSvFieldMapBaseInfo {
	public sbyte	type;	// 領土種別
	public sbyte	lev;	// 陣地レベル
	/// <summary>
	/// value is a short, limited to -32768..32767.
	/// </summary>
	public short	value;	// 汎用数値
	public int	fieldname_type;	// 領土名称リスト決定用キー
};

/// <summary>
/// field_list is jagged, so each inner row can have its own length or be null. The offsets mark the
/// origin, so grid index = coordinate - offset. For example coordinate 103 with offset 100 gives
/// index 3.
/// </summary>
public class SSvFieldMapBaseInfoArray {
	public int	offset_x;	// 原点a
	public int	offset_y;	// 原点b
	public SSvFieldMapBaseInfo[][]  field_list;	// 位置毎の領土状態
};

public class SSvFieldMapGroupInfo {
	public int	parent_id;	// 親グルー
	public int[]  child_id_list;	// 子グルー
};

public class SSvFieldMapOwnFieldInfo {
	public int	field_id;	// 領土ID
	public string	field_name;	// マップ上の表示フィー名称
	public sbyte	type;	// 領土種別
	public sbyte	state;	// 領土の状態
	public int	commander_id;	// 現在の配留置コマン
	public int	hp;	// 耐久値
	public int	hp_max;	// 補給基地の最大値
};

public class SSvFieldMapOccupyInfo {
	public int	id;	// 領土ID
	public int	user_id;	// 領主ID
	public int	alliance_id;	// 国籍
	public int	nation_id;	// 勢力IDnatio
	public int	tower_siege_user;	// 要塞値進軍
	public string	input_name;	// プレイヤーが付与し
	public int	state;	// 建造物の状態
	public int	hp;	// 拠点の現在値
	public int	hp_max;	// 拠点の最大値
	public int	fort_lev;	// 要塞化レベル
	public int	commander_id;	// 発見したNPCユニ
	public int	flag_destroy;	// 破壊許可。通戦争中、NPC島などの領主が存在する島のみに適用される
};

public class SSvFieldMapBuildTask {
	public int	field_id;	// フィールドID
	public int	state;	// 状態
	public long	fin_tm;	// 完了日時 strtotime()
};

public class SSvFieldMapUserInfo {
	public int	user_id;	// ユーザーID
	public string	name;	// 名称
	public int	alliance_id;	// 国籍
	public int	nation_id;	// 勢力ID
	public int	flg_beginner;	// 初心者マーク表示フラグ
	public int	quick_side;	// 速戦参加陣営
};

public class SSvFieldMapAllianceInfo {
	public int	alliance_id;	// 国籍
	public string	name;	// 国名
};

public class SSvFieldMapOwnUnitInfo {
	public int	unit_field_id;	// 部隊編成されている領土ID
	public int	unit_idx;	// ユニット枠
	public int	cur_field_id;	// 現在地
	public int	priority;	// 移動優先度
	public int	tgt_field_id;	// 目的地
	public int	sortie_sec;	// 輸送開放完了日時
	public int	battle_penalty_rate;	// 部隊運用率（出撃時ペナルティ）
	public string	unit_name;	// ユニット名
	public SSvFieldMapUnitMonsterInfo[]  monster_list;	// 編成機体リスト
	public SSvFieldMapUnitSupporterInfo	supporter;	// 編成サポーター
	public int	cost;	// 部隊コスト
	public int	cost_max;	// 軍のコスト最大値
	public int	cost_max_extra;	// OP効果増大でUpされた部隊編成コスト最大値
	public SSvUnitCost	view_cost_detail;	// 部隊運用ウインドウ詳細情報
	/// <summary>
	/// The existing comment lists code 3 twice with different meanings, so don't build behaviour on
	/// its wording for 3.
	/// </summary>
	public int	view_state;	// 3:射程是正1:補給下でコスト増超過2:移動不可状態3:射程是正4:コスト増超過5:待機中
	public int	leader_monster_id;	// リーダー機体
	public int	leader_pilot_id;	// リーダー操縦
	public sbyte	active_flg;	// 任務遂行可能地
	public int	unit_siege_m1000;	// 要請による進軍値の増加％
	public int	unit_agility_m1000;	// 要請による移動可能距離の増加％
	public SSvSupporterSkillCost[]  supporter_cost;	// サポーターのスキル効果
};

public class SSvFieldMapRuinInfo {
	public int	field_id;	// 現在地
	public sbyte	flag_hint;	// ヒントあり
	public long	uniq_id;	// ユニーク識別ID
	public long	limit_tm;	// 有効期限
	public int	ace_pilot_id;	// エースパイロットID
};

public class SSvFieldMapContainerInfo {
	public int	field_id;	// 現在地
	public long	uniq_id;	// ユニーク識別ID
	public int	container_type;	// コンテナタイプ
	public long	limit_tm;	// 有効期限
};

public class SSvFieldMapNPCPilotInfo {
	public int	pilot_id;	// NPCパイロットのパイロットID
	public string	pilot_msg;	// NPCパイロットのメッセージ文言
	public int	event_id;	// 対象EventID
};

public class SSvFieldMapUnitMonsterInfo {
	public int	posmask;	// 機体の配備位置マスク値
	public long	monster_uid;	// 機体のユニークID
	public int	monster_id;	// 機体ID
	public int	hp;	// HPダメージ状態
	public int	lv;	// 機体の経験値
	/// <summary>
	/// Only the codes listed in the existing comment are described. Treat any other value as
	/// unknown rather than as sortable.
	/// </summary>
	public int	monster_view_state;	// 0:出撃可1:拠点HPが閾値以下の為_村出撃不可(移動可)2:車両が前線補給基地で補給不能3:耐久値が0の為_出撃不可(移動不可)4:車両が戦線に脱落5:車両が戦線に放置998:ユーザーからの脅威を受け出撃不可状態
	public int	monster_stamina;	// 機体スタミナ
	public long	monster_stamina_update_tm;	// 機体のスタミナ値更新時間
	/// <summary>
	/// Float seconds to the next stamina gain, counted from monster_stamina_update_tm. Both stamina
	/// timers follow this pair pattern.
	/// </summary>
	public float	monster_stamina_up_sec;	// 次のスタミナ増加まで秒数
	public int	pilot_id;	// 機体に搭乗しているパイロットID
	public int	pilot_stamina;	// パイロットのスタミナ
	public long	pilot_stamina_update_tm;	// パイロットのスタミナ値更新時間
	public float	pilot_stamina_up_sec;	// 次のスタミナ増加まで秒数
};

public class SSvFieldMapUnitSupporterInfo {
	public long	uniq_id;	// サポーターユニーク識別子
	public int	supporter_id;	// サポーターID
	public int	stamina;	// サポーターのスタミナ
};

public class SSvFieldMapUnitInfo {
	public int	idx;	// ユニット枠番号
	public SSvFieldMapUnitMonsterInfo[]  monster_list;	// 配備機体リスト
};

public class SSvFieldMapUnitTask {
	public long	batch_id;	// バッチID
	public int	user_id;	// プレイヤーID
	public int	cur_field_id;	// 現在地領土ID
	public int	tgt_field_id;	// 目的地領土ID
	public int	tgt_type;	// 移動先フィールド属性Field(本国＆フィールド)
	public int	tgt_uniq_id;	// 移動先ユニーク識別子
	public int	tgt_user_id;	// 移動先プレイヤーID
	public long	fin_tm;	// 完了時刻
	public int	commander_id;	// 目的領土ID
	public int	uniq_id_commander;	// 移動に使ったコマンダー識別ユニークID
	public int	unit_idx;	// 部隊索引
	public string	unit_name;	// 移動実行プレイヤー名
	public int	type;	// 登録タイプ
};

/// <summary>
/// Groups move tasks by field. task may be null or empty when nothing is queued.
/// </summary>
public class SSvFieldMapUnitTaskMap {
	public int	field_id;	// フィールドID
	public SSvFieldMapUnitTask[]  task;	// 移動予約
};

public class SSvFieldReinforceInfo {
	public long	unit_uniq_id;	// 部隊ユニークID
	public int	unit_field_id;	// 部隊の領土ID
	public int	unit_idx;	// 移動したユニット枠番号
	public string	unit_name;	// 移動したユニットの名前
	public int	src_field_id;	// 移動元領土ID
	public int	reinforce_field_id;	// ユニットの補給を行った領土ID
	public long	reinforce_begin_tm;	// 補給を開始した時間秒
};

public class SSvFieldUnitAssignInfo {
	public int	unit_idx;	// ユニット枠
	public int	unit_field_id;	// 領土ID
	public sbyte	flag_active;	// 任務遂行可能地
};

public class SSvFieldCommanderTaskInfo {
	public long	batch_id;	// バッチID
	public int	user_id;	// プレイヤーID
	public int	cur_field_id;	// 現在地領土ID
	public int	tgt_field_id;	// 目的地領土ID
	public int	commander_id;	// 目的領土ID
	public int	is_move_cancel;	// 移動取消の可否
	public long	fin_tm;	// 完了時刻
};

public class SSvHoldCommanderInfo {
	public int	commander_id;	// コマンダーID
	public int	num;	// コマンダーの所持数量
};

public class SSvNPCJoinInfo {
	public int	rank;	// 順位
	public int	player_id;	// ユーザーID
	public string	player_name;	// ユーザー名
	public int	player_icon;	// ユーザーアイコン
	public int	total_damage;	// 総合割当ダメージ値(UI上には表示させない)
};

public class SSvNPCDetail {
	public long	uniq_id;	// NPCユニット識別ID
	public int	field_id;	// 現在地
	public string	find_user_name;	// 発見したプレイ名
	public long	find_tm;	// 出現日時
	public long	limit_tm;	// 終了日時
	public int	event_id;	// 対象EventID
	public int	grade;	// 戦力評価値
	public int	ace_pilot_lv;	// エースパイロットのレベル
	public int	unit_hp_now;	// NPCユニット現在の残HP
	public int	unit_hp_max;	// NPCユニットの最大HP
	public int	ace_pilot_id;	// エースパイロットのパイロットID
	public int	ace_ride_monster_id;	// エースパイロットの搭乗機体ID
	public int	public_type;	// 公開タイプ NPC_PUBLIC_LEADER:NPC_PUBLIC_ALL:NPC_PUBLIC_ALLIAN
	public SSvNPCJoinInfo[]  join_list;	// 順位リスト
};

public class SSvFieldBookmark {
	public int	slot_id;	// 出力座標のスロットID
	public int	field_id;	// 領土ID
	public string	name;	// 保存名称を付与するため
};

public class SSvFieldTowerImpList {
	public string	tower_name;	// 要塞名
	public int	field_id;	// FieldID
	public int	is_lack_siege_pt;	// 要塞値不足フラグ
	public int	nation_id;	// 要塞の領主勢力ID
	public int	defend_nation_id;	// 要塞の防衛勢力ID
};

public class SSvFieldAlCastleList {
	public int	field_id;	// FieldID
	public string	user_name;	// 本国の領主名
};

public class SSvFieldDetailBaseData {
	public int	detail_type;	// 施設種別
	public string	name;	// 施設名
	public int	gain_coin;	// コイン獲得量
	public int	gain_oil;	// 石油獲得量
	public int	gain_iron;	// 鉄獲得量
	public int	gain_dp;	// 総合デフコン値
};

public class SSvGroundViewBaseData {
	public int	view_type;	// 画面タイプ
	public int	type;	// オブジェクトタイプ
};

public class SSvBattleSkitInfo {
	// 戦闘スキットタイプ (battle_skit_type). GameDef.BATTLE_SKIT_TYPE_* lists types 0 to 4; the
	// result types have no number in the source and follow it in order.
	public static class BattleSkitType {
		public const int RESULT_BASE_POINT = GameDef.BATTLE_SKIT_TYPE_NUM;	// 知略ポイント攻略
		public const int RESULT_ALLIANCE_BASE = GameDef.BATTLE_SKIT_TYPE_NUM + 1;	// 本拠移動成功
		public const int RESULT_HP_NONE = GameDef.BATTLE_SKIT_TYPE_NUM + 2;	// HPゼロ
		public const int RESULT_HP_DECREASE = GameDef.BATTLE_SKIT_TYPE_NUM + 3;	// HP減少
	}
	public int	battle_skit_type;	// 戦闘スキットタイプ
	public int	skit_id;	// スキットID
};

public class SSvBattleSkit {
	public int	first_field_id;	// 初回フィールドID
	public SSvSkit	skit;	// スキット
	public SSvBattleSkitInfo[]  info;	// 戦闘スキットリスト
};

public class SSvNPCUnitBaseData {
	public int	unit_type;	// ユニットタイプ
	public SSvNPCUnitEventData[]  event_list;	// イベント情報リスト
};

public class SSvNPCUnitEventData {
	public int	event_id;	// イベントID
	public SSvNPCUnitInfo[]  info_list;	// レベル情報リスト
};

public class SSvNPCUnitInfo {
	public int	level;	// UI上の専用グレードレベル値表示用
	public int	unit_num;	// NPCユニット数
	public int	need_max_lv;	// クリア最大値
	/// <summary>
	/// Per the existing comment, 90 means clearing at 90% or less of total HP.
	/// </summary>
	public int	need_total_hp;	// クリアHP率最低値(90は90にした場合90%以下でクリアというこ
	public int	view_npc_lv;	// エースパイロットLv
	public int	view_npc_hp;	// NPCユニット総HP
	public int	view_npc_num;	// NPC機体数
};

public class SSvFieldReportInfo {
	public int	report_id;	// 戦況レポートID
	public int	type;	// 種別
	public int	num;	// 数値
	public int	field_id;	// FieldID
	public int	filter;	// フィルタ
};

public class SSvFieldMapBattleQuickInfo {
	public int	own_side;	// 自陣営
};

public class SSvFriendInfo {
	/// <summary>
	/// uniq_id identifies the friend link. user_id identifies the player; don't use one in place of
	/// the other.
	/// </summary>
	public int	uniq_id;	// フレンドのユニーク識別ID
	public string	account_id;	// アカウント識別ID(Atlas_ID)
	public string	name;	// プレイヤー名
	public int	user_id;	// ユーザーID
	public int	icon_id;	// アイコン画像ID
	public int	nation_id;	// 国籍
	public int	rank;	// 戦闘ランク
	public string	main_world;	// メインワールド
	public long	last_access;	// 最終アクセス日時
	public int	grade_id;	// 与信クラスランクID
	public string	grade;	// 与信クラスランク
	public int	friend_num;	// フレンド数
	public string	message;	// メッセージ
	public int	open_flg;	// 申請公開フラグ
	public int	type;	// フレンドの種別
};

public class SSvFriendWorld {
	public int	world_id;	// ワールドID
	public string	world_name;	// ワールド名
	public int	is_invite_enable;	// ロビー招待可能か
};
