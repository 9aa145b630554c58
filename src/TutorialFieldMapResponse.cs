/*
 * Holds the TutorialFieldMap reply: map sections shared with the other field map responses,
 * enemy_field_id, and quest, skit and quest_client_action data. The constructor fixes a starting
 * state, and ParseResponse fills the fields through
 * ServerResponseParseHelper.ParseClass_TutorialFieldMapResponse, yielding after each step and
 * sending any exception to SetException.
 */
using System.Collections; 
using System.Collections.Generic;
using System;
using System.Xml.Serialization;

public class TutorialFieldMapResponse : ServerWebResponse
{
	public SSvResourceInfo    resource;    // SSvResourceInfo : /Sim/ResourceInfo.do へのレスポンス
	public SSvFieldMapOccupyInfo[]    field_data;    // SSvFieldMapOccupyInfo : フィールド情報
	public SSvFieldMapBaseInfoArray    field_base;    // SSvFieldMapBaseInfo : 拠点種別ごとの情報
	public SSvFieldMapGroupInfo[]    field_group;    // SSvFieldMapGroupInfo : 同盟・ユーザー・ユーザー資源情報
	public SSvFieldMapUnitTask[]    own_unit_sortie_task;    // SSvFieldMapUnitTask : 自ユーザー機動中都市タスク
	public SSvFieldMapOwnFieldInfo[]    own_field_list;    // SSvFieldMapOwnFieldInfo : 自ユーザーの保有施設情報
	public SSvFieldMapUserInfo[]    users;    // SSvFieldMapUserInfo : ユーザー情報
	public SSvFieldMapAllianceInfo[]    alliances;    // SSvFieldMapAllianceInfo : 同盟情報
	public SSvFieldMapInfo    map_info;    // SSvFieldMapInfo : 地図情報
	public int    enemy_field_id;    // チュートリアルで接敵するフィールドID
	public SSvQuest[]    quest;    // SSvQuest : ConfirmBattleResult:ターン毎に変わるので

	public SSvSkit    skit;    // SSvSkit : スキット取得

	public int[]    quest_client_action;    // quest_client_action以前の引数はquest_client_action以前の引数は、各マップ

	/// <summary>
	/// Before parsing, every array is null, enemy_field_id is 0, and resource, field_base, map_info
	/// and skit each hold a default-built instance.
	/// </summary>
	public TutorialFieldMapResponse()
	{
		resource = new SSvResourceInfo();

		field_data = null;
		field_base = new SSvFieldMapBaseInfoArray();

		field_group = null;

		own_unit_sortie_task = null;

		own_field_list = null;

		users = null;

		alliances = null;

		map_info = new SSvFieldMapInfo();

		enemy_field_id = 0;
		quest = null;

		skit = new SSvSkit();

		quest_client_action = null;

		// Equals the request's "TutorialFieldMap" tag.
		__type = "TutorialFieldMap";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		var enumerator = ServerResponseParseHelper.ParseClass_TutorialFieldMapResponse(dictionary, this);

		while (true)
		{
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
				SetException(e);
				break;
			}
			yield return enumerator;
		}
	}
}
