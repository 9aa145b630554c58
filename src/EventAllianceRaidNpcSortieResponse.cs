/*
 * Holds the result of an alliance raid NPC sortie: result and script strings, attacker and
 * defender unit lists, death and supporter messages, the two nation values and three battle
 * reports. The strings start empty and the three reports are created up front, but the four arrays
 * start null. Code that reads them before, or without, a successful parse must therefore handle
 * null. ParseResponse steps the generated helper and records any thrown exception through
 * SetException.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// EventAllianceRaidNpcSortieResponse
/// </summary>
public class EventAllianceRaidNpcSortieResponse : ServerWebResponse
{
	//field
	public string	battle_result;
	public string	battle_script;
	public 	SSvBattleDetailMobileSuit	[] mons_a_list;
	public 	SSvBattleDetailMobileSuit	[] mons_d_list;
	public 	SSvBattleDetailDeadMsg	[] dead_msg_list;
	public 	SSvBattleDetailSupporterTalkMsg	[] supporter_msg_list;
	public int	nation_a;
	public int	nation_d;
	public 	SSvBattleDetailReport	cur_report;
	public 	SSvBattleDetailReport	up_report;
	public 	SSvBattleDetailReport	down_report;

	public EventAllianceRaidNpcSortieResponse()
	{
		battle_result = string.Empty;
		battle_script = string.Empty;
		mons_a_list = null;
		mons_d_list = null;
		dead_msg_list = null;
		supporter_msg_list = null;
		nation_a = (int)0;
		nation_d = (int)0;
	cur_report = new SSvBattleDetailReport();
	up_report = new SSvBattleDetailReport();
	down_report = new SSvBattleDetailReport();
		__type = "EventAllianceRaidNpcSortie";
	}

	public override IEnumerator ParseResponse(Dictionary<string,object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_EventAllianceRaidNpcSortieResponse(dictionary, this);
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
