/*
 * Holds one array, ruin_list, for the BattleRuinDetail reply. It is filled through
 * ServerResponseParseHelper, with exceptions stored rather than thrown.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class BattleRuinDetailResponse : ServerWebResponse
{
    public SSvNPCDetail[]	ruin_list;

	public BattleRuinDetailResponse()
	{
		// ruin_list stays null unless the parser assigns it.
		ruin_list			= null;
		__type				= "BattleRuinDetail";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator e = ServerResponseParseHelper.ParseClass_BattleRuinDetailResponse(dictionary, this);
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
