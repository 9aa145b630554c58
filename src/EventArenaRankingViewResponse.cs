/*
 * Carries the ranking view reply: event ids, begin and end strings, rank, paging values, an update
 * value and the ranking entries. It parses itself through the generated helper as a coroutine and
 * stores any error with SetException.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class EventArenaRankingViewResponse : ServerWebResponse
{
	public int event_id;
	public int prev_event_id;
	public string str_begin_dt;
	public string str_end_dt;
	public int rank;
	public int total_num;
	public int cur_page;
	public int max_page;
	public int offset_idx;
	public int search_index;
	public long update_date;
	public SSvEventArenaRankingItem[] ranking_item;

	public EventArenaRankingViewResponse()
	{
		event_id = 0;
		prev_event_id = 0;
		str_begin_dt = string.Empty;
		str_end_dt = string.Empty;
		rank = 0;
		total_num = 0;
		cur_page = 0;
		max_page = 0;
		offset_idx = 0;
		search_index = 0;
		update_date = 0L;
		// Starts null, unlike the two date strings, which start empty; check it for null before
		// use.
		ranking_item = null;
		__type = "EventArenaRankingView";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_EventArenaRankingViewResponse(dictionary, this);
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
