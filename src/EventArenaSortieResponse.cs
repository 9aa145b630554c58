/*
 * Receives the battle data returned by a sortie: both sides' unit lists and nations, the result
 * and script text, death and supporter messages and three report records. It has the same fields
 * as EventArenaReportDetailResponse without the two supporters. It parses itself through the
 * generated helper, stepping it as a coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class EventArenaSortieResponse : ServerWebResponse
{
	public int page;
	public int view_event_id;
	public int nation_a;
	public int nation_d;
	public string battle_result;
	public string battle_script;
	public SSvBattleDetailMobileSuit[] mons_a_list;
	public SSvBattleDetailMobileSuit[] mons_d_list;
	public SSvBattleDetailDeadMsg[] dead_msg_list;
	public SSvBattleDetailSupporterTalkMsg[] supporter_msg_list;
	public SSvBattleDetailReport cur_report;
	public SSvBattleDetailReport up_report;
	public SSvBattleDetailReport down_report;

	public EventArenaSortieResponse()
	{
		page = 0;
		view_event_id = 0;
		nation_a = 0;
		nation_d = 0;
		battle_result = string.Empty;
		battle_script = string.Empty;
		// The arrays start null and the three reports start as new objects, so before parsing only
		// the arrays need a null check.
		mons_a_list = null;
		mons_d_list = null;
		dead_msg_list = null;
		supporter_msg_list = null;
		cur_report = new SSvBattleDetailReport();
		up_report = new SSvBattleDetailReport();
		down_report = new SSvBattleDetailReport();
		__type = "EventArenaSortie";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_EventArenaSortieResponse(dictionary, this);
		do
		{
			try
			{
				if (!en.MoveNext())
				{
					break;
				}
			}
			catch (Exception ex)
			{
				// A parse failure is recorded with SetException and ends the coroutine instead of
				// propagating to the code that drives it.
				Exception exception = ex;
				SetException(exception);
				break;
			}
			yield return en;
		}
		while (true);
	}
}
