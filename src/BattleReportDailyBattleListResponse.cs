/*
 * Holds the paged battle list returned for a BattleReportDailyBattleList call. ParseResponse fills
 * it from a decoded dictionary by stepping a helper enumerator one item at a time, and a thrown
 * exception is recorded instead of propagating.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BattleReportDailyBattleListResponse : ServerWebResponse
{
	public int	cur_page;
	public int	max_page;
	public SSvBattleReportDailyBattle[]	battle_list;

	public BattleReportDailyBattleListResponse()
	{
		cur_page = 0;
		max_page = 0;
		battle_list = null;
		__type = "BattleReportDailyBattleList";
	}


	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator iter = ServerResponseParseHelper.ParseClass_BattleReportDailyBattleListResponse(dictionary, this);
		while(true)
		{
			try
			{
				if(!iter.MoveNext())
				{
					break;
				}
			}
			catch (Exception ex)
			{
				SetException(ex);
				break;
			}
			yield return iter;
		}
	}

}
