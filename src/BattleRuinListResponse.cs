/*
 * Holds a page of ruins plus paging counters for the BattleRuinList reply, parsed through
 * ServerResponseParseHelper with exceptions kept via SetException.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class BattleRuinListResponse : ServerWebResponse
{
    public int				filter;
    public int				cur_page;
    public int				max_page;
    public int				total_num;
    public SSvNPCDetail[]	ruin_list;

	public BattleRuinListResponse()
	{
		// Counters start at 0 and ruin_list at null, so a reply that omits them leaves those
		// defaults.
		filter				= 0;
		cur_page			= 0;
		max_page			= 0;
		total_num			= 0;
		ruin_list			= null;
		__type				= "BattleRuinList";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator e = ServerResponseParseHelper.ParseClass_BattleRuinListResponse(dictionary, this);
		while (true) {
			try {
				if (!e.MoveNext())
					break;
			}
			catch (System.Exception ex) {
				SetException(ex);
				break;
			}
			yield return e;
		}
	}
};
