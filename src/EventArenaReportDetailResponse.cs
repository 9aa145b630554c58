/*
 * Receives the detail of one event arena battle: both sides' unit lists and nations, the result
 * and script text, death and supporter messages, three report records and two supporters. Its
 * fields match EventArenaSortieResponse plus supp_a and supp_d. It fills itself through the
 * generated helper, stepping it as a coroutine and storing any exception with SetException.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class EventArenaReportDetailResponse : ServerWebResponse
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
	public SSvBattleDetailSupporter supp_a;
	public SSvBattleDetailSupporter supp_d;

	public EventArenaReportDetailResponse()
	{
		page = 0;
		view_event_id = 0;
		nation_a = 0;
		nation_d = 0;
		battle_result = string.Empty;
		battle_script = string.Empty;
		// The four arrays start null, while the report and supporter objects are created up front,
		// so before parsing only the arrays need a null check.
		mons_a_list = null;
		mons_d_list = null;
		dead_msg_list = null;
		supporter_msg_list = null;
		cur_report = new SSvBattleDetailReport();
		up_report = new SSvBattleDetailReport();
		down_report = new SSvBattleDetailReport();
		supp_a = new SSvBattleDetailSupporter();
		supp_d = new SSvBattleDetailSupporter();
		__type = "EventArenaReportDetail";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_EventArenaReportDetailResponse(dictionary, this);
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
				Exception exception = ex;
				SetException(exception);
				break;
			}
			yield return en;
		}
		while (true);
	}
}
