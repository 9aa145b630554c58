/*
 * Holds the reply to the FieldMap request, with one public field per section the server returns,
 * filled by ParseResponse from the decoded dictionary. The constructor sets a known starting state
 * and stamps __type with "FieldMap", the same tag the request passes to ServerWebRequest. Parsing
 * itself is done by ServerResponseParseHelper.ParseClass_FieldMapResponse, which ParseResponse
 * advances one MoveNext at a time and yields after each step. An exception from any step is
 * recorded with SetException and ends the parse instead of reaching the caller.
 */
using System.Collections; 
using System.Collections.Generic;
using System;
using System.Xml.Serialization;

public class FieldMapResponse : ServerWebResponse
{
	public SSvResourceInfo    resource;    // SSvResourceInfo : /Sim/ResourceInfo.do へのレスポンス
	public SSvFieldMapOccupyInfo[]    field_data;    // SSvFieldMapOccupyInfo : フィールド情報
	public SSvFieldMapBaseInfoArray    field_base;    // SSvFieldMapBaseInfo : 拠点種別ごとの情報
	public SSvFieldMapGroupInfo[]    field_group;    // SSvFieldMapGroupInfo : 同盟・ユーザー・ユーザー資源情報
	public SSvFieldMapRuinInfo[]    ruin;    // SSvFieldMapRuinInfo : 遺跡詳細
	public SSvFieldMapContainerInfo[]    container;    // SSvFieldMapContainerInfo : 保管所詳細
	public SSvFieldMapUnitTask[]    own_unit_sortie_task;    // SSvFieldMapUnitTask : 自ユーザー機動中都市タスク
	public SSvFieldMapUnitTask[]    team_unit_sortie_task;    // SSvFieldMapUnitTask : 同盟の機動中都市タスク
	public SSvFieldMapUnitTask[]    enemy_unit_sortie_task;    // SSvFieldMapUnitTask : 敵の機動中都市タスク
	public SSvFieldReinforceInfo[]    reinforce_list;    // SSvFieldReinforceInfo : 増援情報
	public SSvFieldUnitAssignInfo[]    unit_assign_info;    // SSvFieldUnitAssignInfo : 占拠ユニット情報
	public SSvFieldCommanderTaskInfo[]    own_commander_task_list;    // SSvFieldCommanderTaskInfo : ユーザーの募兵用ユニットタスク情報
	public SSvFieldCommanderTaskInfo[]    team_commander_task;    // SSvFieldCommanderTaskInfo : 同盟の募兵タスク情報。同盟に所属していない場合は存在しない
	public SSvFieldCommanderTaskInfo[]    commander_task;    // SSvFieldCommanderTaskInfo : 敵の募兵タスク情報
	public SSvFieldMapOwnFieldInfo[]    own_field_list;    // SSvFieldMapOwnFieldInfo : 自ユーザーの保有施設情報
	public SSvHoldCommanderInfo[]    hold_commander_list;    // SSvHoldCommanderInfo : 自ユーザーに登録されている募兵指揮官情報
	public SSvFieldMapUserInfo[]    users;    // SSvFieldMapUserInfo : ユーザー情報
	public SSvFieldMapAllianceInfo[]    alliances;    // SSvFieldMapAllianceInfo : 同盟情報
	public SSvFieldMapInfo    map_info;    // SSvFieldMapInfo : 地図情報
	public SSvFieldBookmark[]    bookmarks;    // SSvFieldBookmark : ブックマーク取得
	public SSvFieldTowerImpList[]    tower_imp_list;    // SSvFieldTowerImpList : 斥候所で閲覧中(残り時間がある物のみ)の斥候リスト
	public SSvFieldAlCastleList[]    al_castle_list;    // SSvFieldAlCastleList : 同盟本拠地一覧
	public SSvFieldMapBattleQuickInfo    battle_quick;    // SSvFieldMapBattleQuickInfo : 出撃時間情報
	public SSvFieldReportInfo[]    field_report;    // SSvFieldReportInfo : 戦闘ログ
	public string[]    popup_message;    // popup_message以前の要素はpopup_message以前の要素   種別 information:お知らせ,event:イベント,trouble:障害,decision:予定, ：告知メッセージ
	public SSvNewsIcon    news;    // SSvNewsIcon : ニュース
	public SSvQuest[]    quest;    // SSvQuest : ConfirmBattleResult:ターン毎に変わるので

	public SSvSkit    skit;    // SSvSkit : スキット取得
	public int[]    quest_client_action;    // quest_client_action以前の引数はquest_client_action以前の引数は、各マップ

	public int    battle_quest_id;    // battle_quest_idが0以上の場合、戦闘クエスト	基本的にバトルのclient_action_idとは別にクエストを作るので、戦闘クエストのclient_action_idは0で置いておく
	public SSvQuest    battle_quest;    // SSvQuest : 

	public SSvBattleSkit    battle_skit;    // SSvBattleSkit : 戦闘中スキット取得するかどうか		最初のステージは取得しない
	public sbyte    req_unit_active_set;    // リクエストしたユニットが稼動中のセットかどうか
	public SSvBattleShipBonus    commander_bonus;    // SSvBattleShipBonus : 艦長ボーナス情報
	public sbyte    is_commander_bonus;    // 艦長ボーナスが発動したかどうか？

	/// <summary>
	/// Before parsing, every array section is null, battle_quest_id, req_unit_active_set and
	/// is_commander_bonus are 0, and resource, field_base, map_info, battle_quick, news, skit,
	/// battle_quest, battle_skit and commander_bonus each hold a default-built instance, so readers
	/// must null-check the arrays but not those nine objects.
	/// </summary>
	public FieldMapResponse()
	{
		resource = new SSvResourceInfo();

		field_data = null;
		field_base = new SSvFieldMapBaseInfoArray();

		field_group = null;

		ruin = null;

		container = null;

		own_unit_sortie_task = null;

		team_unit_sortie_task = null;

		enemy_unit_sortie_task = null;

		reinforce_list = null;

		unit_assign_info = null;

		own_commander_task_list = null;

		team_commander_task = null;

		commander_task = null;

		own_field_list = null;

		hold_commander_list = null;

		users = null;

		alliances = null;

		map_info = new SSvFieldMapInfo();

		bookmarks = null;
		tower_imp_list = null;
		al_castle_list = null;
		battle_quick = new SSvFieldMapBattleQuickInfo();

		field_report = null;

		popup_message = null;

		news = new SSvNewsIcon();
		quest = null;

		skit = new SSvSkit();

		quest_client_action = null;
		battle_quest_id = 0;
		battle_quest = new SSvQuest();

		battle_skit = new SSvBattleSkit();
		req_unit_active_set = 0;
		commander_bonus = new SSvBattleShipBonus();
		is_commander_bonus = 0;

		// Equals the "FieldMap" tag that FieldMapRequest gives its ServerWebRequest.
		__type = "FieldMap";
	}

	/// <summary>
	/// Finishes when the helper's enumerator runs out or throws; in the second case the exception
	/// is kept through SetException rather than propagated.
	/// </summary>
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		var enumerator = ServerResponseParseHelper.ParseClass_FieldMapResponse(dictionary, this);

		while (true)
		{
			// C# forbids yield return inside a try block that has a catch clause, so only MoveNext
			// is guarded and the yield sits after the block.
			try
			{
				{
					if (!enumerator.MoveNext())
					{
						break;
					}
				}
			}
			catch (Exception e)
			{
				// Nothing here resets fields that earlier steps already set, so after a failure
				// the object may be partly filled.
				SetException(e);
				break;
			}
			// Yields the inner enumerator object itself, not its Current value.
			yield return enumerator;
		}
	}
}
