/*
 * Lineup reply with five arrays, all null until parsed. ParseResponse drives the shared helper,
 * yielding after each step, and stops with SetException on the first exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// ガチャラインナップ取得結果
/// </summary>
public class GachaListResponse : ServerWebResponse
{
	public SSvMobileSuit[] monster_list;
	public SSvSupporter[] supporter_list;
	public SSvPilot[] pilot_list;
	public SSvGachaRemain[] remain_list;
	public SSvGachaLineupPrize[] other_list;

	public GachaListResponse()
	{
		monster_list = null;
		supporter_list = null;
		pilot_list = null;
		remain_list = null;
		other_list = null;

		__type = "GachaList";
	}
	override public IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		var e = ServerResponseParseHelper.ParseClass_GachaListResponse(dictionary, this);
		while(true) {
			try { if(!e.MoveNext()) break; }
			catch(Exception ex) { SetException(ex); break; }
			yield return e;
		}
	}

}
