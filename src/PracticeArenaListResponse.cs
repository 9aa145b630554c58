/*
 * Holds the practice arena list reply: energy, rank, the practice entries and a skit object. It
 * parses the reply through the generated helper and stores any exception with SetException.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class PracticeArenaListResponse : ServerWebResponse
{
	public SSvEventArenaListEnergy energy;
	public int rank;
	public SSvEventArenaPracticeListItem[] arena_list;
	public SSvSkit skit;

	public PracticeArenaListResponse()
	{
		energy = new SSvEventArenaListEnergy();
		rank = 0;
		// Starts null until parsed, while energy and skit are created up front.
		arena_list = null;
		skit = new SSvSkit();
		__type = "PracticeArenaList";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_PracticeArenaListResponse(dictionary, this);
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
