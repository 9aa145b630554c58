/*
 * Holds one alliance raid battle report: page and event ids, both nation values, result and script
 * strings, unit and message lists, three reports and a supporter for each side. The constructor
 * zeroes the numbers, empties the strings and creates the five nested objects up front. The four
 * arrays stay null until filled, so readers must handle null there. ParseResponse runs the
 * generated helper and reports any exception through SetException.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// EventAllianceRaidReportDetailResponse
/// </summary>
public class EventAllianceRaidReportDetailResponse : ServerWebResponse
{
	//field
	public int	page;
	public int	view_event_id;
	public int	nation_a;
	public int	nation_d;
	public string	battle_result;
	public string	battle_script;
	public 	SSvBattleDetailMobileSuit	[] mons_a_list;
	public 	SSvBattleDetailMobileSuit	[] mons_d_list;
	public 	SSvBattleDetailDeadMsg	[] dead_msg_list;
	public 	SSvBattleDetailSupporterTalkMsg	[] supporter_msg_list;
	public 	SSvBattleDetailReport	cur_report;
	public 	SSvBattleDetailReport	up_report;
	public 	SSvBattleDetailReport	down_report;
	public 	SSvBattleDetailSupporter	supp_a;
	public 	SSvBattleDetailSupporter	supp_d;

	public EventAllianceRaidReportDetailResponse()
	{
		page = (int)0;
		view_event_id = (int)0;
		nation_a = (int)0;
		nation_d = (int)0;
		battle_result = string.Empty;
		battle_script = string.Empty;
		mons_a_list = null;
		mons_d_list = null;
		dead_msg_list = null;
		supporter_msg_list = null;
	cur_report = new SSvBattleDetailReport();
	up_report = new SSvBattleDetailReport();
	down_report = new SSvBattleDetailReport();
	supp_a = new SSvBattleDetailSupporter();
	supp_d = new SSvBattleDetailSupporter();
		__type = "EventAllianceRaidReportDetail";
	}

	public override IEnumerator ParseResponse(Dictionary<string,object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_EventAllianceRaidReportDetailResponse(dictionary, this);
		while (true)
		{
			try
			{
				if (!enumerator.MoveNext())
				{
					break;
				}
			}
			catch (System.Exception ex)
			{
				SetException(ex);
				break;
			}
			yield return enumerator;
		}
	}
}
