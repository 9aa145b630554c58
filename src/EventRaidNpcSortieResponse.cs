/*
 * Holds a raid NPC sortie result: result and script strings, one current report, unit and message
 * lists, nation values and a supporter for each side. Unlike the alliance sortie result, it has no
 * up or down report. The report and supporters are created up front, while the four arrays start
 * null. ParseResponse steps the generated helper and records any thrown exception through
 * SetException.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// EventRaidNpcSortieResponse
/// </summary>
public class EventRaidNpcSortieResponse : ServerWebResponse
{
	//field
	public string	battle_result;
	public string	battle_script;
	public 	SSvBattleDetailReport	cur_report;
	public 	SSvBattleDetailMobileSuit	[] mons_a_list;
	public 	SSvBattleDetailMobileSuit	[] mons_d_list;
	public 	SSvBattleDetailDeadMsg	[] dead_msg_list;
	public 	SSvBattleDetailSupporterTalkMsg	[] supporter_msg_list;
	public int	nation_a;
	public int	nation_d;
	public 	SSvBattleDetailSupporter	supp_a;
	public 	SSvBattleDetailSupporter	supp_d;

	public EventRaidNpcSortieResponse()
	{
		battle_result = string.Empty;
		battle_script = string.Empty;
	cur_report = new SSvBattleDetailReport();
		mons_a_list = null;
		mons_d_list = null;
		dead_msg_list = null;
		supporter_msg_list = null;
		nation_a = (int)0;
		nation_d = (int)0;
	supp_a = new SSvBattleDetailSupporter();
	supp_d = new SSvBattleDetailSupporter();
		__type = "EventRaidNpcSortie";
	}

	public override IEnumerator ParseResponse(Dictionary<string,object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_EventRaidNpcSortieResponse(dictionary, this);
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
