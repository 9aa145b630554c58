using System.Collections; 
using System.Collections.Generic;
using System;
using System.Xml.Serialization;

/// <summary>
/// Holds the Tutorial2FieldMap reply, a smaller set of field map sections than FieldMapResponse
/// plus enemy_field_id. The constructor fixes the starting state, and ParseResponse fills the
/// fields through ServerResponseParseHelper.ParseClass_Tutorial2FieldMapResponse, yielding after
/// each step and recording any exception with SetException.
/// </summary>
public class Tutorial2FieldMapResponse : ServerWebResponse
{
	public SSvResourceInfo    resource;    // SSvResourceInfo : /Sim/ResourceInfo.do へのレスポンス
	public SSvFieldMapOccupyInfo[]    field_data;    // SSvFieldMapOccupyInfo : フィールド情報
	public SSvFieldMapBaseInfoArray    field_base;    // SSvFieldMapBaseInfo : 拠点種別ごとの情報
	public SSvFieldMapGroupInfo[]    field_group;    // SSvFieldMapGroupInfo : 同盟・ユーザー・ユーザー資源情報
	public SSvFieldMapRuinInfo[]    ruin;    // SSvFieldMapRuinInfo : 遺跡詳細
	public SSvFieldMapContainerInfo[]    container;    // SSvFieldMapContainerInfo : 保管所詳細
	public SSvFieldMapUnitTask[]    own_unit_sortie_task;    // SSvFieldMapUnitTask : 自ユーザー機動中都市タスク
	public SSvFieldMapOwnFieldInfo[]    own_field_list;    // SSvFieldMapOwnFieldInfo : 自ユーザーの保有施設情報
	public SSvFieldMapUserInfo[]    users;    // SSvFieldMapUserInfo : ユーザー情報
	public SSvFieldMapAllianceInfo[]    alliances;    // SSvFieldMapAllianceInfo : 同盟情報
	public SSvFieldMapInfo    map_info;    // SSvFieldMapInfo : 地図情報
	public int    enemy_field_id;    // チュートリアルで接敵するフィールドID
	/// <summary>
	/// Before parsing, every array is null, enemy_field_id is 0, and resource, field_base and
	/// map_info each hold a default-built instance.
	/// </summary>
	public Tutorial2FieldMapResponse()
	{
		resource = new SSvResourceInfo();

		field_data = null;
		field_base = new SSvFieldMapBaseInfoArray();

		field_group = null;

		ruin = null;

		container = null;

		own_unit_sortie_task = null;

		own_field_list = null;

		users = null;

		alliances = null;

		map_info = new SSvFieldMapInfo();

		enemy_field_id = 0;
		// Equals the request's "Tutorial2FieldMap" tag.
		__type = "Tutorial2FieldMap";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		var enumerator = ServerResponseParseHelper.ParseClass_Tutorial2FieldMapResponse(dictionary, this);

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
