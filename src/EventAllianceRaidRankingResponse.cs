/*
 * Holds the alliance raid ranking reply: the player's own entry, the ranking list and update_tm.
 * own is created up front, but ranking starts null, so readers must handle a missing list. Any
 * exception from the generated parse helper is passed to SetException and ends parsing.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// EventAllianceRaidRankingResponse
/// </summary>
public class EventAllianceRaidRankingResponse : ServerWebResponse
{
	//field
	public 	SSvEventPassiveRaidRanking	own;
	public 	SSvEventPassiveRaidRanking	[] ranking;
	public long	update_tm;

	public EventAllianceRaidRankingResponse()
	{
	own = new SSvEventPassiveRaidRanking();
	ranking = null;
	update_tm = (long)0;
		__type = "EventAllianceRaidRanking";
	}

	public override IEnumerator ParseResponse(Dictionary<string,object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_EventAllianceRaidRankingResponse(dictionary, this);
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
