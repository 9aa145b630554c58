/*
 * Holds one page of alliance raid reports together with page and page_max. reports starts null
 * rather than empty, so readers must handle null. Exceptions from the generated parse helper go to
 * SetException and stop parsing.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// EventAllianceRaidReportListResponse
/// </summary>
public class EventAllianceRaidReportListResponse : ServerWebResponse
{
	//field
	public int	page;
	public int	page_max;
	public 	SSvBattleDetailReport	[] reports;

	public EventAllianceRaidReportListResponse()
	{
		page = (int)0;
		page_max = (int)0;
		reports = null;
		__type = "EventAllianceRaidReportList";
	}

	public override IEnumerator ParseResponse(Dictionary<string,object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_EventAllianceRaidReportListResponse(dictionary, this);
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
