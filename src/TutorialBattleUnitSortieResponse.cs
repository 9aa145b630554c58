/*
 * Holds the TutorialBattleUnitSortie reply: sortie tasks, msg_monster_id, msg_pilot_id and
 * msg_pilot_comment, plus quest, skit and quest_client_action data. ParseResponse steps
 * ServerResponseParseHelper's parser and stores any exception through SetException.
 */
using System.Collections; 
using System.Collections.Generic;
using System;
using System.Xml.Serialization;

public class TutorialBattleUnitSortieResponse : ServerWebResponse
{
	public SSvFieldMapUnitTask[]    own_unit_sortie_task;    // SSvFieldMapUnitTask : 自ユーザー機動中都市タスク
	public int    msg_monster_id;    // 機体ID
	public int    msg_pilot_id;    // パイロットID
	public string    msg_pilot_comment;    // パイロットのコメント
	public SSvQuest[]    quest;    // SSvQuest : ConfirmBattleResult:ターン毎に変わるので

	public SSvSkit    skit;    // SSvSkit : スキット取得

	public int[]    quest_client_action;    // quest_client_action以前の引数はquest_client_action以前の引数は、各マップ

	/// <summary>
	/// Before parsing, the arrays are null, the ids are 0, msg_pilot_comment is an empty string and
	/// skit is a default-built instance.
	/// </summary>
	public TutorialBattleUnitSortieResponse()
	{
		own_unit_sortie_task = null;

		msg_monster_id = 0;
		msg_pilot_id = 0;
		msg_pilot_comment = string.Empty;

		quest = null;

		skit = new SSvSkit();

		quest_client_action = null;

		__type = "TutorialBattleUnitSortie";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		var enumerator = ServerResponseParseHelper.ParseClass_TutorialBattleUnitSortieResponse(dictionary, this);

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
