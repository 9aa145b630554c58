/*
 * Holds the server's reply for the arena select call and fills itself from a decoded dictionary
 * through the generated parse helper, stepping that helper as a coroutine and storing any
 * exception with SetException instead of throwing it.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class ArenaSelectResponse : ServerWebResponse
{
	public string event_info;
	public string practice_info;
	public string event_unlock;
	public string practice_unlock;
	public SSvEventArenaListEnergy energy;
	public int rank;
	public sbyte is_lock_event;
	public sbyte is_lock_practice;

	public ArenaSelectResponse()
	{
		event_info = string.Empty;
		practice_info = string.Empty;
		event_unlock = string.Empty;
		practice_unlock = string.Empty;
		energy = new SSvEventArenaListEnergy();
		rank = 0;
		is_lock_event = 0;
		is_lock_practice = 0;
		__type = "ArenaSelect";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_ArenaSelectResponse(dictionary, this);
		do
		{
			try
			{
				// MoveNext sits inside the try because C# does not allow yield return inside a try
				// block that has a catch, so the yield has to stay outside it.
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
