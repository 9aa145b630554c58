/*
 * Receives the event arena last sortie result from the server: win, loss and chain counters, event
 * points, battle reports, energy and unit data. ParseResponse drives the generated parse helper
 * step by step over the decoded dictionary. If the helper throws, the exception is stored through
 * SetException and the parse ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class EventArenaLastSortieResultResponse : ServerWebResponse
{
	public int event_id;
	public string event_info;
	public string name;
	public int ground_type;
	public int cur_win;
	public int cur_lose;
	public int cur_num;
	public int total_win;
	public int total_lose;
	public int total_num;
	public int cur_win_chain;
	public int max_win_chain;
	public int cur_event_pt;
	public int add_event_pt;
	public SSvEventArenaLastSortieResultReport[] report;
	public SSvEventArenaListEnergy energy;
	public sbyte flag_chain_update;
	public SSvEventArenaLastSortieResultUnit unit;

	public EventArenaLastSortieResultResponse()
	{
		event_id = 0;
		event_info = string.Empty;
		name = string.Empty;
		ground_type = 0;
		cur_win = 0;
		cur_lose = 0;
		cur_num = 0;
		total_win = 0;
		total_lose = 0;
		total_num = 0;
		cur_win_chain = 0;
		max_win_chain = 0;
		cur_event_pt = 0;
		add_event_pt = 0;
		// Starts null, so readers must check it before iterating; the energy and unit objects, by
		// contrast, are created here and start non-null.
		report = null;
		energy = new SSvEventArenaListEnergy();
		flag_chain_update = 0;
		unit = new SSvEventArenaLastSortieResultUnit();
		__type = "EventArenaLastSortieResult";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_EventArenaLastSortieResultResponse(dictionary, this);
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
			// Hands back the inner enumerator itself, not its Current value, to whatever drives
			// this coroutine.
			yield return en;
		}
		while (true);
	}
}
