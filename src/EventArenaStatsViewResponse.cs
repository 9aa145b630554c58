/*
 * Holds one event's arena statistics: today's and total win, loss and count figures, win chains,
 * rank and points. It parses them through the generated helper and stores any exception with
 * SetException.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class EventArenaStatsViewResponse : ServerWebResponse
{
	public int today_win;
	public int today_lose;
	public int today_num;
	public int total_win;
	public int total_lose;
	public int total_num;
	public int cur_win_chain;
	public int max_win_chain;
	public int total_rank;
	/// <summary>
	/// The only 64-bit counter in this class, starting at 0L, while every other number starts at 0.
	/// </summary>
	public long total_point;
	public sbyte flag_chain_update;

	public EventArenaStatsViewResponse()
	{
		today_win = 0;
		today_lose = 0;
		today_num = 0;
		total_win = 0;
		total_lose = 0;
		total_num = 0;
		cur_win_chain = 0;
		max_win_chain = 0;
		total_rank = 0;
		total_point = 0L;
		flag_chain_update = 0;
		__type = "EventArenaStatsView";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_EventArenaStatsViewResponse(dictionary, this);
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
