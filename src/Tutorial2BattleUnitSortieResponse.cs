/*
 * Holds the Tutorial2BattleUnitSortie reply: the user's sortie tasks plus msg_monster_id,
 * msg_pilot_id, msg_pilot_comment and msg_nation_id. ParseResponse advances
 * ServerResponseParseHelper's parser step by step, and any exception ends it and goes to
 * SetException.
 */
using System.Collections; 
using System.Collections.Generic;
using System;
using System.Xml.Serialization;

public class Tutorial2BattleUnitSortieResponse : ServerWebResponse
{
	public SSvFieldMapUnitTask[]    own_unit_sortie_task;    // SSvFieldMapUnitTask : 自ユーザー機動中都市タスク
	public int    msg_monster_id;    // 機体ID
	public int    msg_pilot_id;    // パイロットID
	public string    msg_pilot_comment;    // パイロットのコメント
	public int    msg_nation_id;    // ナショナリティのID
	public Tutorial2BattleUnitSortieResponse()
	{
		own_unit_sortie_task = null;

		msg_monster_id = 0;
		msg_pilot_id = 0;
		// Starts as an empty string, not null, so it can be read as text even if parsing never
		// sets it.
		msg_pilot_comment = string.Empty;

		msg_nation_id = 0;
		__type = "Tutorial2BattleUnitSortie";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		var enumerator = ServerResponseParseHelper.ParseClass_Tutorial2BattleUnitSortieResponse(dictionary, this);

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
