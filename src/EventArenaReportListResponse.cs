/*
 * Holds one page of event arena reports with its page number, page_max and report count. It fills
 * itself from the decoded dictionary through the generated parse helper and records errors with
 * SetException.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class EventArenaReportListResponse : ServerWebResponse
{
	public string name;
	public int event_id;
	public int page;
	public int page_max;
	public int report_num;
	public SSvBattleDetailReport[] reports;

	public EventArenaReportListResponse()
	{
		name = string.Empty;
		event_id = 0;
		page = 0;
		page_max = 0;
		report_num = 0;
		// Starts null; report_num is a separate field, so nothing here ties its value to the
		// length of this array.
		reports = null;
		__type = "EventArenaReportList";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_EventArenaReportListResponse(dictionary, this);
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
