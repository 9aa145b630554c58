/*
 * Holds the event arena list reply, made up of energy, rank and the arena entries. It fills itself
 * from the decoded dictionary through the generated helper and records parse errors with
 * SetException.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class EventArenaListResponse : ServerWebResponse
{
	public SSvEventArenaListEnergy energy;
	public SSvEventArenaListItem[] arena_list;
	public int rank;

	public EventArenaListResponse()
	{
		energy = new SSvEventArenaListEnergy();
		// Starts null rather than empty, so code must tell an unfilled list apart from an empty
		// one.
		arena_list = null;
		rank = 0;
		__type = "EventArenaList";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_EventArenaListResponse(dictionary, this);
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
